using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's line: the first tap starts it and its song, each later tap on the ground turns it,
/// and its tail is stretched behind it piece by piece.
/// </summary>
[AddComponentMenu("DL Supporter/SoftFares/MainLine")]
public class MainLine : MonoBehaviour
{
    public AudioSource start_audio;
    public GameObject Camera;
    public float Speed = 12;

    [HideInInspector]
    public bool start;
    [HideInInspector]
    public bool Can_Tail = true;
    [HideInInspector]
    public Vector3 NowForward;
    [HideInInspector]
    public GameObject LineBody;
    public Queue<GameObject> Way = new Queue<GameObject>();

    Vector3 firstForward;
    Vector3 bodyStart;

    void Start()
    {
        firstForward = transform.eulerAngles;
        NowForward = firstForward;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space))
        {
            if (!start)
            {
                start = true;
                start_audio.Play();
                CreateLineBody();
            }
            else if (isGrounded())
                TurnBlock();
        }

        if (start)
        {
            transform.Translate(Vector3.forward * Speed * Time.deltaTime);
            if (Can_Tail && LineBody)
            {
                // The piece lies centred between where it began and the line, as long as that gap.
                LineBody.transform.position = (bodyStart + transform.position) / 2;
                LineBody.transform.eulerAngles = transform.eulerAngles;
                LineBody.transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, Vector3.Distance(bodyStart, transform.position));
            }
        }
    }

    /// <summary>
    /// Switches the heading between the starting one and that one turned 90 degrees about y.
    /// </summary>
    public void TurnBlock()
    {
        transform.eulerAngles = NowForward == firstForward ? firstForward + new Vector3(0, 90, 0) : firstForward;
        NowForward = transform.eulerAngles;
        CreateLineBody();
    }

    public void CreateLineBody()
    {
        if (!Can_Tail)
            return;
        LineBody = GameObject.CreatePrimitive(PrimitiveType.Cube);
        Destroy(LineBody.GetComponent<Collider>());
        LineBody.transform.position = transform.position;
        bodyStart = transform.position;
        Way.Enqueue(LineBody);
    }

    public bool isGrounded()
    {
        return Physics.Raycast(transform.position, Vector3.down, transform.localScale.y / 2 + 0.1f);
    }
}
