/*
 * Relays animation-event calls to PlayerController: shiftToDino shows the robot, shiftToRobo the
 * dinosaur.
 */
using UnityEngine;

public class AnimatorShiftCall : MonoBehaviour
{
    public PlayerController PC;
    public void shiftToDino()
    {
        PC.ShowRobo();
    }
    public void shiftToRobo()
    {
        PC.ShowDino();
    }
}
