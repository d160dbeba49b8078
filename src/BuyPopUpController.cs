using UnityEngine;

/// <summary>
/// Marks the player selection menu's buy popup; PlayerBuyController looks it up.
/// </summary>
public class BuyPopUpController : MonoBehaviour
{
}
