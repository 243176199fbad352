/*
 * Builds road pieces under the moving line on each tap, either Space or the left mouse button
 * depending on Usingspace, once the line has started. Each entry in Roads is spawned below the
 * line body, one unit lower per index, and sized from the body's scale. It can get optional side
 * cubes, and the last piece can be widened into a cross. Handler then applies each entry's offset,
 * tiling and yaw, and may hide the piece to cut the road at a fixed interval or at random. When
 * SplitCube is set, tapping spawns no roads and starts a timer that repeatedly drops SplitCube
 * under the line.
 */
using Random = UnityEngine.Random;
using UnityEngine;

[AddComponentMenu("DL Supporter/DorviRo/ProRoadBuilder")]
public class RoadBuilder : MonoBehaviour
{
    #region Unity_Veriabls
    public BasicRoad[] Roads;
    [Space(15)] public GameObject BesideCubeL;
    public GameObject BesideCubeR;
    [Space(15)] public GameObject SplitCube;
    [Space(15), Tooltip("Do You Want To Cut Road Repeatly Or Randomly?")]
    public bool UsingRandomCut;
    public int RepeatlyCut;
    [Range(0, 1)]
    public float RandomCutProbablity;
    [Space(3)]
    public bool                                      JumpMake;
    public bool                                      Usingspace;
    public bool                                      UsingCross;
    #endregion
    #region DorviRoOwn

    /// <summary>
    /// Found once in Start, so a MainLine must exist in the scene before taps are handled.
    /// </summary>
    private MainLine                                 line;
    private GameObject                               Roadtail;
    /// <summary>
    /// The loop index is a field because Handler reads Roads[i] and must run inside the loop with i
    /// pointing at the current entry.
    /// </summary>
    private int                                      i;
    /// <summary>
    /// Counts pieces since the last fixed-interval cut and persists across taps.
    /// </summary>
    private int                                  Repeat;
    public  float                                SplitTime       = 0.1f;
    /// <summary>
    /// Latches after the first tap so InvokeRepeating for Spliter is started only once.
    /// </summary>
    private bool                                 SplitOK;
    #endregion
    void Start()
    {
        line = FindObjectOfType<MainLine>();
    }

    // Update is called once per frame
    void Update()
    {
        if ((Usingspace? Input.GetKeyDown(KeyCode.Space):Input.GetMouseButtonDown(0)) && line.start)
        {
            Roadtail = null;
            for (i = 0; i < Roads.Length; i++)
            {
                // With SplitCube set, the loop exits on its first pass, so no road or side cube is
                // built and Roadtail stays null.
                if (SplitCube)
                {
                    break;
                }

                // JumpMake lets roads spawn even while the line is airborne; otherwise a piece is
                // made only when grounded.
                if (JumpMake || line.isGrounded())
                {
                    // Entry i sits i+1 units below the body, so stacked entries do not overlap
                    // vertically.
                    Roadtail = Instantiate(Roads[i].Road,
                        line.LineBody.transform.position - new Vector3(0, i + 1, 0),
                        line.transform.rotation);
                    if (!Roads[i].IsPoint)
                    {
                        // Non-point roads stretch to the body's footprint plus width. For example,
                        // body x=1, z=4 and width=0.5 give scale (1.5, 1, 4.5).
                        Roadtail.transform.localScale = new Vector3(line.LineBody.transform.localScale.x + Roads[i].width, 1,
                        line.LineBody.transform.localScale.z + Roads[i].width);
                    }
                    else
                    {
                        // A point road is a square of side width+1 placed one unit under the
                        // line's own transform.
                        Roadtail.transform.position = line.transform.position - Vector3.up;
                        Roadtail.transform.localScale = new Vector3(Roads[i].width+1, 1,
                            Roads[i].width+1);
                    }
                    

                    Handler(Roadtail);
                }
                
                if(BesideCubeL && !SplitCube)
                {
                    // Side cubes are positioned from this builder's transform, not the line's.
                    // They are shifted half of (width-1) in opposite directions on x and z, one
                    // per side.
                    GameObject BesideCube = Instantiate(BesideCubeL,
                    new Vector3(transform.position.x - (Roads[i].width-1) / 2,
                        transform.position.y,
                        transform.position.z + (Roads[i].width-1) / 2),
                    transform.rotation);

                    BesideCube.transform.localScale = new Vector3(line.LineBody.transform.localScale.x,
                        1,
                        line.LineBody.transform.localScale.z);

                    // Translate works in the cube's local space. With body z=5 and x=1 it moves
                    // the cube -2.5+0.5 = -2 units along its own z.
                    BesideCube.transform.Translate(0, 0, -line.LineBody.transform.localScale.z / 2 + line.LineBody.transform.localScale.x / 2);
                }
                
                if (BesideCubeR && !SplitCube)
                {
                    GameObject BesideCube = Instantiate(BesideCubeR,
                    new Vector3(transform.position.x + (Roads[i].width-1) / 2,
                        transform.position.y,
                        transform.position.z - (Roads[i].width-1) / 2),
                    transform.rotation);

                    BesideCube.transform.localScale = new Vector3(line.LineBody.transform.localScale.x,
                        1,
                        line.LineBody.transform.localScale.z);

                    BesideCube.transform.Translate(0, 0, -line.LineBody.transform.localScale.z / 2 + line.LineBody.transform.localScale.x / 2);
                }
            }

            if (UsingCross && Roadtail)
            {
                // After a full loop i equals Roads.Length, so Min clamps it to the last valid
                // index.
                int last = Mathf.Min(i, Roads.Length - 1);

                // The cross piece drops one more unit. Its y scale also grows by 1, since the
                // added vector carries 1 in y.
                Roadtail.transform.Translate(0,-1,0);
                Roadtail.transform.localScale +=new Vector3(Roads[last].width / 2, 1,
                            Roads[last].width / 2);
            }

            if (SplitCube && !SplitOK)
            {
                SplitOK = true;
                InvokeRepeating("Spliter",0,SplitTime);
            }
        }
    }

    /// <summary>
    /// Called by InvokeRepeating every SplitTime seconds after the first split tap. It keeps
    /// running until cancelled.
    /// </summary>
    void Spliter()
    {
        Instantiate(SplitCube, line.transform.position - Vector3.up, line.transform.rotation);
    }

    /// <summary>
    /// Each piece gets the current entry's Offest, then a per-axis multiply by Tiling, then a yaw
    /// of REA degrees added to its rotation.
    /// </summary>
    void Handler(GameObject Road)
    {
        Road.transform.Translate(Roads[i].Offest);
        Road.transform.localScale = new Vector3(Road.transform.localScale.x * Roads[i].Tiling.x,
            Road.transform.localScale.y * Roads[i].Tiling.y, Road.transform.localScale.z * Roads[i].Tiling.z);
        Road.transform.eulerAngles += new Vector3(0, Roads[i].REA, 0);
        // A positive RepeatlyCut takes priority over random cutting. With RepeatlyCut=2, Repeat
        // goes 0→1→2 on the first two pieces, and the third piece is hidden and resets it, so
        // every third piece is cut.
        if (RepeatlyCut > 0)
        {
            if (Repeat == RepeatlyCut)
            {
                Road.SetActive(false);
                Repeat = 0;
            }
            else
                Repeat++;
        }
        else if ( ProduceRandom() && UsingRandomCut)
        {
            Road.gameObject.SetActive(false);
        }
        
    }

    /// <summary>
    /// Random.value lies in [0,1]. A probability of 0 never cuts, and a probability of 1 always
    /// cuts.
    /// </summary>
    private bool ProduceRandom()
    {
        
        float RandomProduce = Random.value;
        if (RandomCutProbablity != 0 && RandomCutProbablity >= RandomProduce)
        {
            return true;
        }
        else
            return false;
    }

}
