using UnityEngine;

public class FPSInputController : MonoBehaviour
{
    // The scope is zoomed in.
    public static bool zoo;
    // The bullet camera is showing.
    public static bool isZoomGui;
}
