using UnityEngine;

/// <summary>
/// Plain listener that OnClickHandlerScript hands its button clicks to: plays the click sound, and
/// a close or cancel button removes the popup it sits in.
/// </summary>
public class SubMenusListener
{
	public void myOnClick (GameObject obj)
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		string name = obj.name.ToLower ();
		if (name.EndsWith ("close") || name.EndsWith ("cancel")) {
			Transform popup = obj.transform;
			while (popup.parent != null) {
				popup = popup.parent;
			}
			Object.Destroy (popup.gameObject);
		}
	}
}
