/*
 * Renames the game window on Windows through user32. It finds the window whose title equals the
 * product name and gives it the localized window-name text.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

public class WindowTitle : MonoBehaviour {

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    static extern bool SetWindowText(IntPtr hwnd, string lpString);

    // Use this for initialization
    void Start () 
	{
        // FindWindow matches on the title alone and returns a zero handle when no window has that
        // title.
        IntPtr windowPtr = FindWindow(null, Application.productName);
        SetWindowText(windowPtr, Localizator.fGetText("windowname_txt_premium"));
    }
}
