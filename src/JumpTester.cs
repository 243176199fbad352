/*
 * Draws the path the line takes through a jump. Once the line enters this trigger, Update appends
 * the line's position to Tester's LineRenderer every frame; a second later tookOff is set, and
 * from then on the trace stops as soon as the line is grounded again.
 */
using UnityEngine;

[AddComponentMenu("DL Supporter/SoftFares/JumpTester")]
[RequireComponent(typeof(LineJump))]
public class JumpTester : MonoBehaviour
{
    //Draw Object
    public GameObject Tester;
    public Vector2 width = new Vector2(0.1f, 0.1f);

    //Testing
    public Material linematerial;
    public bool TesterPreview;

    private LineRenderer trace;
    private MainLine line;

    int i = 0;

    bool OK;
    bool tookOff;

    #region Standard Functions
    void Start ()
    {
        line = FindObjectOfType<MainLine>();
        if (Tester.gameObject.GetComponent<LineRenderer>() == null)
            Tester.gameObject.AddComponent<LineRenderer>();
        trace = Tester.GetComponent<LineRenderer>();

        if (linematerial != null)
            trace.material = linematerial;
        trace.SetWidth(width.x,width.y);
    }
	

	void Update ()
    {
        if (OK)
        {
            if(TesterPreview)
                Tester.transform.position = line.transform.position;
             // i is never reset, so a later trigger entry keeps extending the same trace.
             i++;
            if(tookOff&&line.isGrounded())
                OK = false;

            trace.positionCount = i;
            trace.SetPosition(i - 1, line.transform.position);

        }
    }

        void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.GetComponent<MainLine>())
        {
            // Until set runs, being grounded does not stop the trace.
            Invoke("set", 1);
            OK = true;
        }
    }

    void set()
    {
        tookOff = true;
    }

    #endregion

}
