/*
 * Static Log and LogError entry points that return without using their message, beside two native
 * log functions declared from the "__Internal" library.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System;

public class MDLog : MonoBehaviour
{
    #region Public
    public static void Log(string msg)
    {
    }

    public static void Log(System.Object msg)
    {
    }

    public static void LogError(string msg)
    {
    }
    #endregion

    #region Private
    [DllImport("__Internal")]
    static extern private void UnityLog(string msg);

    [DllImport("__Internal")]
    static extern private void UnityLogError(string msg);
    #endregion
}
