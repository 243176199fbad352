/*
 * When the MainLine enters this trigger, a timed mode turns on for TotalTime seconds. During it
 * Transporter follows the line at Offest, and each click eases its rotation to the line's heading
 * with DOTween. Each toggle also sets Can_Tail and calls CreateLineBody on the line.
 */
using DG.Tweening;
using UnityEngine;

[AddComponentMenu("DL Supporter/DorviRo/Translation")]
public class Translations : MonoBehaviour
{
    public GameObject Transporter;
    public Vector3    Offest     = Vector3.down;
    public float      Perduration= 0.3f;
    public float      TotalTime = 5;
    public bool       Cantail;
    private bool            OK= false;
    private MainLine     line;
    
    // Start is called before the first frame update
    void Start()
    {
        line = FindObjectOfType<MainLine>();
    }

    // Update is called once per frame
    void Update()
    {
        if (OK)
        {
            Transporter.transform.position = line.transform.position + Offest;
            if (Input.GetMouseButtonDown(0))
            {
                Transporter.transform.DORotate(line.NowForward, Perduration);

            }
        }
    }

    void setok()
    {
        // The same method turns the mode on and off, so entering the trigger again while active
        // flips it off early.
        OK = !OK;
        line.Can_Tail = true;
        line.CreateLineBody();
    }
    
    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<MainLine>())
        {
            setok();

            // This overrides the true set inside setok for the active period. The closing setok
            // call sets it back to true.
            line.Can_Tail = Cantail;
            Invoke("setok",TotalTime);
        }
    }

}
