/*
 * Plays timed animations written as short text briefs such as "Move 1 2 3 0.5", where the first
 * word picks the animation and the rest are float arguments. On the first Update, GetMessage loads
 * one trigger time per entry from the click records and splits each Brief into AniName and args,
 * then each relative '+' entry is undone so it can later tween back to where it was placed. After
 * that, Update fires entries one at a time in array order, calling doani when the music time is
 * within 0.1 s of the current entry's time and the line has started.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;


[AddComponentMenu("DL Supporter/SoftFares/BriefAnimations", 4)]
public class BriefAnimation : MonoBehaviour
{
    #region Animations Class
    [Header("Animations")]
    public Animations[] animations;
    #endregion



    #region Inspector Show
    /// <summary>
    /// Entry i stores its time in Times[i], so this size caps the entries GetMessage can fill at
    /// 10000.
    /// </summary>
    [HideInInspector]
    public float[] Times = new float[10000];
    #endregion


    #region Private Vars
    /// <summary>
    /// Index of the next entry to play; it only moves forward, by at most one entry per frame.
    /// </summary>
    int aniblast = 0;
    bool geted = false;
    MainLine line;
    #endregion

    void Start ()
    {
        line=FindObjectOfType<MainLine>();
    }
	
	
	void Update ()
    {
        if (!geted)
        {
            GetMessage();

            // Every Brief must begin with a non-space character, since an empty AniName makes the
            // check below index -1 and throw.
            for (int i = 0; i < animations.Length; i++)
            {
                // Each brief whose name ends in '+' is undone once, before play.
                if (animations[i].AniName[animations[i].AniName.Length - 1] == '+')
                    Rewind(i);
            }

            geted = true;
        }

        // Times must rise along the array: the index waits on the current entry's 0.1 s window, so
        // no later entry fires before it. Two entries with the same time fire on consecutive
        // frames while the window lasts.
        if (aniblast<animations.Length && Mathf.Abs(Times[aniblast] - line.start_audio.time) <= 0.1f && line.start)
        {
            doani();
            aniblast++;
        }
    }

    #region Animation Handl Funcions
    void GetMessage()
    {
        // Entry i is tied to click i, the i-th recorded tap for the current level.
        for (int i = 0; i < animations.Length; i++)
        {
            // Times come from the "ClickRecord." keys; a missing key reads as 0.
            Times[i] = PlayerPrefs.GetFloat("ClickRecord." + MenuSettings.NowLevelId + ":" + i);
        }

        for (int i = 0; i < animations.Length; i++)
        {
            animations[i].AniName = HandleAniname(i);
            animations[i].args = Handleargs(i);
        }
    }

    /// <summary>
    /// Copies characters up to the first space, so "MoveY 2 1" gives "MoveY" and a Brief with no
    /// space is returned whole.
    /// </summary>
    public string HandleAniname(int i)
    {
        string temp = string.Empty;
        string BriefOne = animations[i].Brief;
        for (int j = 0; j < BriefOne.Length; j++)
        {
            char b = BriefOne[j];
            if (b != ' ')
            {
                temp += b.ToString();
            }

            if (b == ' ')
                break;
        }
        return temp;
    }

    /// <summary>
    /// Splits everything after the first space on single spaces and parses each token as a float,
    /// e.g. "Move 1 2 3 0.5" gives [1, 2, 3, 0.5]. A doubled or trailing space makes an empty
    /// token, which float.Parse rejects with an exception.
    /// </summary>
    public float[] Handleargs(int i)
    {
        Queue<float> allargs = new Queue<float>();

        string anictext = "";

        // With no space there are no arguments.
        int addindex = animations[i].Brief.IndexOf(' ') + 1;
        if (addindex == 0)
            return allargs.ToArray();

        for (int j = addindex; j < animations[i].Brief.Length; j++)
        {
            if (animations[i].Brief[j] != ' ')
                anictext += animations[i].Brief[j].ToString();
            else
            {
                allargs.Enqueue(float.Parse(anictext));
                anictext = "";
            }
        }
        // The last token has no space after it, so it is added once the loop ends.
        allargs.Enqueue(float.Parse(anictext));
        return allargs.ToArray();
    }
    #endregion

    #region Driven Enter(Add)

    /// <summary>
    /// Plays the entry at aniblast; Update increments aniblast only after this returns. Each case
    /// indexes a fixed number of args, so a Brief with fewer arguments than its case reads throws.
    /// </summary>
    public void doani()
    {
        float[] Args = animations[aniblast].args;
        GameObject ani = animations[aniblast].Obj;

        // Plain names tween to absolute world values; names ending in '+' add to the value the
        // object has at the moment this runs.
        switch (animations[aniblast].AniName)
        {

            case "Move":
                animations[aniblast].Obj.transform.DOMove(new Vector3(Args[0], Args[1], Args[2]), Args[3]);
                break;

            case "MoveY":
                animations[aniblast].Obj.transform.DOMoveY(Args[0], Args[1]);
                break;

            case "MoveX":
                animations[aniblast].Obj.transform.DOMoveX(Args[0],Args[1]);
                break;

            case "MoveZ":
                animations[aniblast].Obj.transform.DOMoveZ(Args[0],Args[1]);
                break;

            case "Rot":
                animations[aniblast].Obj.transform.DORotate(new Vector3(Args[0], Args[1], Args[2]), Args[3]);
                break;

            case "RotX":
                // RotX, RotY and RotZ keep the other two angles as they are when the entry fires.
                animations[aniblast].Obj.transform.DORotate(new Vector3(Args[0],animations[aniblast].Obj.transform.eulerAngles.y, animations[aniblast].Obj.transform.eulerAngles.z),Args[1]);
                break;

            case "RotY":
                animations[aniblast].Obj.transform.DORotate(new Vector3(animations[aniblast].Obj.transform.eulerAngles.x, Args[0], animations[aniblast].Obj.transform.eulerAngles.z), Args[1]);
                break;

            case "RotZ":
                animations[aniblast].Obj.transform.DORotate(new Vector3(animations[aniblast].Obj.transform.eulerAngles.x, animations[aniblast].Obj.transform.eulerAngles.y, Args[0]), Args[1]);
                break;

            case "Scale":
                // Scale changes only x and keeps the current y and z, so it takes the same two
                // arguments as ScaX.
                animations[aniblast].Obj.transform.DOScale(new Vector3(Args[0], animations[aniblast].Obj.transform.localScale.y, animations[aniblast].Obj.transform.localScale.z), Args[1]);
                break;

            case "ScaX":
                animations[aniblast].Obj.transform.DOScaleX(Args[0], Args[1]);
                break;

            case "ScaY":
                animations[aniblast].Obj.transform.DOScaleY(Args[0],Args[1]);
                break;

            case "ScaZ":
                animations[aniblast].Obj.transform.DOScaleZ(Args[0],Args[1]);
                break;

            case "Move+":
                animations[aniblast].Obj.transform.DOMove(new Vector3(Args[0], Args[1], Args[2])+animations[aniblast].Obj.transform.position, Args[3]);
                break;

            case "MoveX+":
                animations[aniblast].Obj.transform.DOMoveX(animations[aniblast].Obj.transform.position.x+Args[0], Args[1]);
                break;

            case "MoveY+":
                // Example: an object placed at y 5 with "MoveY+ 2 1" is moved to y 3 by Rewind at
                // start, then tweens from 3 back to 5 over 1 s here.
                animations[aniblast].Obj.transform.DOMoveY(animations[aniblast].Obj.transform.position.y+Args[0],Args[1]);
                break;

            case "MoveZ+":
                animations[aniblast].Obj.transform.DOMoveZ(animations[aniblast].Obj.transform.position.z+Args[0],Args[1]);
                break;

            case "Rot+":
                ani.transform.DORotate(ani.transform.eulerAngles+new Vector3(Args[0], Args[1], Args[2]), Args[3]);
                break;

            case "RotX+":
                ani.transform.DORotate(ani.transform.eulerAngles +new Vector3(Args[0], 0, 0), Args[1]);
                break;

            case "RotY+":
                ani.transform.DORotate(ani.transform.eulerAngles + new Vector3(0, Args[0], 0), Args[1]);
                break;

            case "RotZ+":
                ani.transform.DORotate(ani.transform.eulerAngles + new Vector3(0, 0, Args[0]), Args[1]);
                break;

            case "Scale+":
                // Tweens localScale through a getter and setter to the current scale plus the
                // three arguments, over Args[3] seconds.
                DOTween.To(() => ani.transform.localScale, x => ani.transform.localScale = x, new Vector3(Args[0], Args[1], Args[2])+ani.transform.localScale,Args[3]);
                break;

            case "ScaleX+":
                // Relative scale names are ScaleX+, ScaleY+ and ScaleZ+, unlike the absolute ScaX,
                // ScaY and ScaZ.
                ani.transform.DOScaleX(ani.transform.localScale.x + Args[0], Args[1]);
                break;

            case "ScaleY+":
                ani.transform.DOScaleY(ani.transform.localScale.y + Args[0], Args[1]);
                break;

            case "ScaleZ+":
                ani.transform.DOScaleZ(ani.transform.localScale.z + Args[0], Args[1]);
                break;

            case "Active":
                // Any positive first argument shows the object; zero or negative hides it.
                ani.gameObject.SetActive(Args[0] > 0);
                break;

            case "Force":
                if (ani.GetComponent<Rigidbody>())
                {
                    // VelocityChange adds the vector straight to the velocity, ignoring mass;
                    // objects without a Rigidbody are left alone.
                    ani.GetComponent<Rigidbody>().AddForce(new Vector3(Args[0], Args[1], Args[2]), ForceMode.VelocityChange);
                }
                break;

            case "Startani":
                if (ani.GetComponent<Animator>())
                {
                    ani.GetComponent<Animator>().enabled = true;
                }
                break;

            case "Startani+":
                if (ani.GetComponent<Animator>())
                {
                    ani.GetComponent<Animator>().enabled = true;
                }
                break;

            case "Tp":
                // Tp moves the object at once, with no tween.
                ani.transform.position = new Vector3(Args[0], Args[1], Args[2]);
                break;
        }


    }
    #endregion

    #region Driven Rewinder(Add and 2.x)
    //If you don't use the rewinder,it will be not good at all methods

    public void Rewind(int i)
    {
            // Undoes one relative entry immediately, with no tween, by subtracting its arguments;
            // names not listed, including every absolute one, do nothing here.
            float[] Args = animations[i].args;
            GameObject ani = animations[i].Obj;

            switch (animations[i].AniName)
            {
               case "Move+":
                    // The forward tweens work in world space, so the undo does too.
                    ani.transform.Translate(-new Vector3(Args[0], Args[1], Args[2]), Space.World);
                    break;

                case "MoveX+":
                    ani.transform.Translate(-Args[0], 0, 0, Space.World);
                    break;

                case "MoveY+":
                    ani.transform.Translate(0, -Args[0], 0, Space.World);
                    break;

                case "MoveZ+":
                    ani.transform.Translate(0, 0, -Args[0], Space.World);
                    break;

                case "Rot+":
                    // Subtracting here and adding the same vector in doani's Rot+ leaves the
                    // object at its placed rotation once it has played.
                    ani.transform.eulerAngles -= new Vector3(Args[0], Args[1], Args[2]);
                    break;

                case "RotX+":
                    ani.transform.eulerAngles -= new Vector3(Args[0], 0, 0);
                    break;

                case "RotY+":
                    ani.transform.eulerAngles -= new Vector3(0, Args[0], 0);
                    break;

                case "RotZ+":
                    ani.transform.eulerAngles -= new Vector3(0, 0, Args[0]);
                    break;

                case "Scale+":
                    ani.transform.localScale -= new Vector3(Args[0], Args[1], Args[2]);
                    break;

                case "ScaleX+":
                    ani.transform.localScale -= new Vector3(Args[0], 0, 0);
                    break;

                case "ScaleY+":
                    ani.transform.localScale -= new Vector3(0, Args[0], 0);
                    break;

                case "ScaleZ+":
                    ani.transform.localScale -= new Vector3(0, 0, Args[0]);
                    break;

                case "Startani+":
                    if (ani.GetComponent<Animator>())
                    {
                        // Startani+ enables the Animator like Startani, but is switched off here
                        // first, so it stays off until its time.
                        ani.GetComponent<Animator>().enabled = false;
                    }
                    break;

            }
        
        
    }
    #endregion

}

[System.Serializable]
public class Animations
{
    /// <summary>
    /// The object every case acts on; doani and Rewind use it with no null check, so it must be
    /// set.
    /// </summary>
    public GameObject Obj;
    [HideInInspector]
    public int ID;

    /// <summary>
    /// Typed in the inspector; AniName and args are filled from it at run time.
    /// </summary>
    public string Brief;

   [HideInInspector]
    public string AniName;

    [HideInInspector]
    public float[] args;
}
