// Stand-in for the EasyMobileJoystick asset: the on-screen stick; `position` (-1..1 each axis) is set by the host's joystick.
using UnityEngine;

public class EasyMobileJoystick : MonoBehaviour
{
    public Vector2 position;
}
