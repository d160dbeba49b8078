/*
 * Forwards a clicked GameObject to a privately created SubMenusListener's myOnClick.
 */
using UnityEngine;

public class OnClickHandlerScript : MonoBehaviour
{
    private SubMenusListener sml = new SubMenusListener();

    public void OnClick(GameObject obj)
    {
        sml.myOnClick(obj);
    }
}
