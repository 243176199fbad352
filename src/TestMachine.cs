/*
 * Checkpoint tool for play-testing a line. Once the line starts, a key press or a timer records
 * the line's position, rotation and music time on parallel stacks and drops a marker copy of
 * Testcube. The check key clears the trail, snaps the line to the newest checkpoint and freezes
 * it. A later tap restores the cached speed and resumes music from that checkpoint's time. The
 * destroy key pops the newest checkpoint. Two context-menu commands move the camera to a chosen
 * marker and highlight or unhighlight it.
 */
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using UnityEngine;


[AddComponentMenu("DL Supporter/DorviRo/TestMachine")]
[RequireComponent(typeof(MainLine))]
public class TestMachine : MonoBehaviour
{

    public GameObject            Testcube;
    [Space(15)]
    public bool                 UsingAutoMake;
    public KeyCode              MakeCheck  = KeyCode.A;
    public KeyCode              CheckKey = KeyCode.S;
    public KeyCode              DestoryKey = KeyCode.D;
    [Range(1,10f)]
    public float               Time       = 1;
    [Space(15)]
    public int                 CheckPoint = 0;
    /// <summary>
    /// The four stacks are pushed and popped together, so their counts stay equal and the same
    /// depth refers to one checkpoint.
    /// </summary>
    [HideInInspector]
    public Stack<Vector3> Positions = new Stack<Vector3>();
    [HideInInspector]
    public Stack<Vector3> Rotations = new Stack<Vector3>();
    [HideInInspector]
    public Stack<float>   MusicTimes= new Stack<float>();
    [HideInInspector]
    public Stack<GameObject> Testers = new Stack<GameObject>();
    private MainLine         line;
    /// <summary>
    /// Holds the array index last highlighted by Watchpoint, so the same index is not highlighted
    /// twice in a row.
    /// </summary>
    private int          lastwatcher = -1;
    private bool                     Paused;
    private float                     speed;
    /// <summary>
    /// Latches once auto-checkpointing is scheduled. It is cleared on a jump back so the timer
    /// restarts after resuming.
    /// </summary>
    private bool                         OK;
    private Camera                 line_camera;
    private Color               TesterColor;
    
    // Start is called before the first frame update
    void Start()
    {
        // Keeps the marker's original color so WatchDeletepoint can restore it after a highlight.
        TesterColor = Testcube.GetComponent<MeshRenderer>().material.color;
        line = FindObjectOfType<MainLine>();
        line_camera = line.Camera.GetComponent<Camera>();
        // The line's speed is cached once here and reapplied on every resume, since a jump back
        // sets it to 0.
        speed = line.Speed;
        
        if (Testcube != null)
        {
            // Turning the collider off on Testcube before any copy is made means every marker
            // cloned from it starts without an active collider.
            if(Testcube.GetComponent<Collider>())
                Testcube.GetComponent<Collider>().enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        

        if (line.start)
        {
            if (!Paused)
            {
                if (!OK)
                {
                    if (UsingAutoMake)
                    {
                        OK = true;
                        // The first auto checkpoint comes 1 second after scheduling, then one
                        // every Time seconds.
                        InvokeRepeating("MakeChecking", 1, Time);
                    }

                }

                if (Input.GetKeyDown(MakeCheck))
                {
                    MakeChecking();
                }
                
                if (Input.GetKeyDown(CheckKey) && Positions.Count > 0)
                {
                    // Jumping back uses Peek, so the newest checkpoint stays on the stacks and can
                    // be returned to again.
                    DelTail();
                    line.transform.position = Positions.Peek();
                    line.transform.eulerAngles = Rotations.Peek();
                    // NowForward is set from the restored rotation so the line's heading matches
                    // the checkpoint.
                    line.NowForward = line.transform.eulerAngles;
                    line.TurnBlock();
                    line.start_audio.enabled = false;
                    Paused = true;
                    // With speed 0 the line stays put until the resume branch below runs.
                    line.Speed = 0f;
                    // Auto checkpoints stop while paused and are scheduled again after it.
                    CancelInvoke("MakeChecking");
                    OK = false;

                }

                if (Input.GetKeyDown(DestoryKey))
                {
                    if(Testers.Count>0)
                    DeleteChecking();
                }

                
            }
            else if (Input.GetKeyDown(KeyCode.Space) ||  Input.GetMouseButtonDown(0))
            {
                // The resume branch runs only while paused. Play is called before time is set so
                // playback continues from the checkpoint's recorded time.
                line.Speed = speed;
                line.start_audio.enabled = true;
                line.start_audio.Play();
                line.start_audio.time = MusicTimes.Peek();
                Paused = false;
            }
        }

    }

    /// <summary>
    /// The count is read once because each Dequeue shrinks Way. Testing against Way.Count would
    /// stop halfway: with 6 items, i=3 meets a count of 3 and ends after 3 removals.
    /// </summary>
    void DelTail()
    {
        int count = line.Way.Count;

        for (int i = 0; i <count; i++)
        {
            Destroy(line.Way.Dequeue());
        }

    }

    void MakeChecking()
    {
        Positions.Push( line.transform.position);
        Rotations.Push( line.transform.eulerAngles);
        MusicTimes.Push( line.start_audio.time);
        Testers.Push(Instantiate(Testcube,line.transform.position,line.transform.rotation));
    }

    void DeleteChecking()
    {
        // Callers must ensure at least one checkpoint exists, since Pop throws on an empty stack.
        Positions.Pop();
        Rotations.Pop();
        MusicTimes.Pop();
        Destroy(Testers.Pop());
    }

    [ContextMenu("ToCheckPoint")]
    public void Watchpoint()
    {
        // Stack.ToArray returns newest first, so index Length-CheckPoint-1 counts up from the
        // oldest. With 3 markers and CheckPoint=1, finder is 1, the second marker made.
        GameObject[] Testeds = Testers.ToArray();
        int finder = Testeds.Length-CheckPoint-1;
        // The index is compared, not the marker. Once more markers are pushed, the same CheckPoint
        // maps to a new index and passes this check again.
        if (finder != lastwatcher && Testers.Count > CheckPoint)
        {
            // The camera sits 10 units above and 10 units along +z from the marker, then aims at
            // it.
            line_camera.transform.position = Testeds[finder].transform.position + new Vector3(0, 10, 10);

            line_camera.transform.LookAt(Testeds[finder].transform);
            Testeds[finder]. GetComponent<MeshRenderer>().material.color = Color.red;
            Testeds[finder].transform.localScale = new Vector3(1,3,1);
            Debug.Log("Find Succeed");
            lastwatcher = finder;
        }
        else
            Debug.Log("The Testcube Of CheckPoints Can't Be Find Or Has Been Watched, Please Check The Count Of All Testers");

    }

    [ContextMenu("ToDeleteWatchPoint")]
    public void WatchDeletepoint()
    {
        GameObject[] Testeds = Testers.ToArray();
        int finder = Testeds.Length - CheckPoint - 1;
        if (Testers.Count > CheckPoint)
        {
            line_camera.transform.position = Testeds[finder].transform.position + new Vector3(0, 10, 10);

            line_camera.transform.LookAt(Testeds[finder].transform);
            Testeds[finder]. GetComponent<MeshRenderer>().material.color = TesterColor;
            Testeds[finder].transform.localScale = Vector3.one;
            Debug.Log("Delete Succeed");
        }
        else
            Debug.Log("The Testcube Of CheckPoints Can't Be Find, Please Check The Count Of All Testers");

    }
}
