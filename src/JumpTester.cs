using UnityEngine;

/// <summary>
/// Traces the line's path with a LineRenderer from trigger entry until it lands after at least one
/// second.
/// </summary>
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

    private LineRenderer line;
    private MainLine lines;

    int i = 0;

    bool OK;
    bool isGrounded;

    #region Standard Functions
    void Start ()
    {
        lines = FindObjectOfType<MainLine>();
        if (Tester.gameObject.GetComponent<LineRenderer>() == null)
            Tester.gameObject.AddComponent<LineRenderer>();
        line = Tester.GetComponent<LineRenderer>();

        if (linematerial != null)
            line.material = linematerial;
        line.SetWidth(width.x,width.y);
    }
	

	void Update ()
    {
        if (OK)
        {
            if(TesterPreview)
                Tester.transform.position = lines.transform.position;
             // One point is added per frame, so trace density follows the frame rate.
             i++;
            if(isGrounded&&lines.isGrounded())
                OK = false;

            line.positionCount = i;
            line.SetPosition(i - 1, lines.transform.position);

        }
    }

        void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.GetComponent<MainLine>())
        {
            // The one-second delay stops the trace from ending while the line is still on the
            // ground at take-off.
            Invoke("set", 1);
            OK = true;
        }
    }

    void set()
    {
        isGrounded = true;
    }

    #endregion

}
