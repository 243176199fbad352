/*
 * Acts only while the line has started and is grounded. With Building on, each click or Space
 * press drops an AutoBlock below the line and a thin AutoLine copy of the line body, numbered in
 * press order so TaperLineDestroy can match it to its recorded click. With Building off and
 * UsingTimeAutoPlay on, it calls TurnBlock when the music time comes within 0.1 s of the next
 * recorded click.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("DL Supporter/SoftFares/AutoPlayer")]
public class AutoClicker : MonoBehaviour
{
    #region All Object can pass in void Start()
    public bool Building;
    public GameObject AutoBlock;
    public GameObject AutoLine;
    private MainLine Line;

    //Times
    public bool UsingTimeAutoPlay = false;
    #endregion

    #region Vars
    int i = 0;
    int timeblast = 0;
    #endregion

    void Start()
    {

        Line = FindObjectOfType<MainLine>();
    }

    void Update()
    {

        //Generate blocks
        if (Line.start && Line.isGrounded())
        {
            if (Input.GetMouseButtonDown(0)|| Input.GetKeyDown(KeyCode.Space))
            {
                if (Building)
                {
                    Instantiate(AutoBlock, Line.transform.position - new Vector3(0, 0.45f, 0), AutoBlock.transform.rotation);

                    GameObject Auto = Instantiate(AutoLine, Line.LineBody.transform.position - new Vector3(0, 0.45f, 0), Line.LineBody.transform.rotation);
                    // The subtraction leaves x and y at 0.03 and z at the body's z minus twice
                    // AutoBlock's z, e.g. body (1, 1, 5) with AutoBlock z 0.5 gives (0.03, 0.03,
                    // 4).
                    Auto.transform.localScale = Line.LineBody.transform.localScale - new Vector3(Line.LineBody.transform.localScale.x - 0.03f, Line.LineBody.transform.localScale.y - 0.03f, AutoBlock.transform.localScale.z * 2);
                    Auto.GetComponent<TaperLineDestroy>().ID = i;

                    i++;

                }
            }

        }

        if (!Building && Line.start && Line.isGrounded() && UsingTimeAutoPlay)
        {
            if (Mathf.Abs(Line.start_audio.time - PlayerPrefs.GetFloat("ClickRecord." + MenuSettings.NowLevelId + ":" + timeblast)) <= 0.1f)
            {
                Line.TurnBlock();
                // timeblast only advances on a turn, so recorded times are used strictly in order.
                timeblast++;
            }
        }

    }
}
