/*
 * Holds global build and platform switches as mutable static fields; the defaults mark an
 * asynchronous, hot-updating Android build.
 */
using UnityEngine;

public static class Define
{
    public static bool IsAsync = true;
    public static bool IsEditorMode = false;
    public static bool IsDevelopmentBuild = false;
    public static bool IsHotfix = true;
    public static bool IsWinPc = false;
    public static bool IsAndroid = true;
    public static bool IsIphone = false;
}
