/*
 * Marker spawned by AutoClicker, kept at zero scale until the line comes within 15 units and then
 * shown at unit scale. While AutoClicker is not building, it destroys itself when the music
 * reaches the recorded time of click ID within 0.1 s.
 */
using UnityEngine;

//This Script Can Only Use When AutoPlayer Activating Building
public class TaperLineDestroy : MonoBehaviour
{
    [HideInInspector]
    public int ID;
    MainLine line;
    float Distance=15;


    void Start ()
    {
        line = FindObjectOfType<MainLine>();
        transform.localScale = Vector3.zero;
    }
	
	void Update ()
    {
        if (Vector3.Distance(line.transform.position, transform.position) <= Distance)
            transform.localScale = Vector3.one;

        // Needs an AutoClicker on the same object as MainLine.
        if (!line.GetComponent<AutoClicker>().Building)
        {

            if (line.start && Mathf.Abs(line.start_audio.time - PlayerPrefs.GetFloat("ClickRecord." + MenuSettings.NowLevelId + ":" + ID)) <= 0.1f)
                {
                    Destroy(gameObject);
                }


        }
    }
}
