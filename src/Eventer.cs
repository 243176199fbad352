/*
 * Start resets the PlayerPrefs flag "EventBool:" plus Advice to 0, and any collider carrying
 * MainLine that enters the trigger sets it to 1.
 */
using UnityEngine;

[AddComponentMenu("DL Supporter/SoftFares/EventTrigger")]
public class Eventer : MonoBehaviour
{
    public string Advice;

    void Start ()
    {
        PlayerPrefs.SetInt("EventBool:" + Advice, 0);
	}
	
	void Update ()
    {
		
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<MainLine>())
            PlayerPrefs.SetInt("EventBool:" + Advice,1);
    }
}
