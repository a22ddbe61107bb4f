using UnityEngine;

public class gamemanager : MonoBehaviour
{
    // Cleared by barrier and barrier2 while a "stop" collider is inside them, set again on exit.
    public bool bariercheck = true;
    public bool bariercheck1 = true;
}
