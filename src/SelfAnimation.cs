/*
 * Holds a named brief format in which each "/r" marks one argument slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class SelfAnimation
{
    #region Format
    [TextArea(1, 10)]
    public string aimFormat = "MoveY /r /r";
    #endregion

    #region Save Format
    public Queue<string> StandardFormats = new Queue<string>();
    #endregion

    #region Aniname,Breifs Filled
    public string Aniname = "MyBrief";
    public static ArrayList MyBrieves;
    #endregion

    #region Get the count of Args
    [HideInInspector]
    public int argcount = 2;

    /// <summary>
    /// Counts each '/' directly followed by 'r', so the default "MoveY /r /r" gives 2, matching
    /// argcount's default.
    /// </summary>
    public int GetArgCount()
    {
        int num = 0;
        for (int i = 0; i < aimFormat.Length - 1; i++)
        {
            if (aimFormat[i] == '/' && aimFormat[i + 1] == 'r')
                num++;
        }
        return num;
    }
    #endregion

}
