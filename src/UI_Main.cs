/*
 * A static helper that sets StartupAnimation.skip to true when called.
 */
using UnityEngine;

public class UI_Main : MonoBehaviour
{
    public static void SetPublicVariable()
    {
        StartupAnimation.skip = true;
    }
}
