// Stand-in for EffectSettings of the magic effects asset pack: the object a projectile effect flies to.
using UnityEngine;

public class EffectSettings : MonoBehaviour
{
    public GameObject Target;
}
