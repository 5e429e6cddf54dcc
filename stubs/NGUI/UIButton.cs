// Stand-in for NGUI's UIButton: a clickable button; a button that is not isEnabled takes no clicks
// and is drawn in its disabled state.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	bool mClickable = true;

	/// <summary>Whether the button takes clicks; as in NGUI, a disabled component never does.</summary>
	public bool isEnabled
	{
		get { return enabled && mClickable; }
		set { mClickable = value; }
	}
}
