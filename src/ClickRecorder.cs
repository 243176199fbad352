/*
 * Records the music time of each mouse click while the line has started and SaveClicking is on,
 * storing it under "ClickRecord." plus the level id and click index, the keys the other scripts
 * read to time animations, turns and markers. With Debuging on each time is logged, and when
 * SaveFile is not empty the same lines are collected and written to that path on quit.
 */
using UnityEngine;


[AddComponentMenu("DL Supporter/SoftFares/ClickRecorder")]
public class ClickRecorder : MonoBehaviour
{
    #region SaveFileObject
    public bool Debuging;
    public bool SaveClicking;
    public string SaveFile = "Assets/DL Supporter/Files/AnimationSavePoint.txt";
    #endregion

    #region Self Variables [HideInInspector]
    [HideInInspector]
    public int click = 0;
    [HideInInspector]
    public int blast = 0;
    #endregion

    #region Use For Save Class Saving
    private string context = string.Empty;
    #endregion

    #region Clicked and Times
    MainLine line;
    #endregion

    void Start ()
    {
        line = FindObjectOfType<MainLine>();
    }
	
	void Update ()
    {



        #region Debuging and ClickRecord
        if (line.start)
        {
            if (Input.GetMouseButtonDown(0) && SaveClicking)
            {
                // A new recording overwrites keys from index 0, but keys beyond the new click
                // count keep their old times.
                PlayerPrefs.SetFloat("ClickRecord." + MenuSettings.NowLevelId + ":" + click, line.start_audio.time);//地图编号：点击事件数
                if (Debuging)
                {
                    Debug.Log(click.ToString() + " : " + line.start_audio.time + "s");
                }
                if (SaveFile.Length >0)
                {
                    context = context + click.ToString() + " : " + line.start_audio.time + "s\n";
                }
                click++;
                blast++;
            }
        }
        #endregion
    }

    void OnApplicationQuit()
    {
        // WriteAllText replaces any existing file content.
        if (SaveFile.Length > 0)
            System.IO.File.WriteAllText(SaveFile, context);
    }
}
