using UnityEngine;

/// <summary>
/// This script can be used to dynamically change the widget's color based on the current popup list value.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(UIWidget))]
[AddComponentMenu("NGUI/Examples/Set Color on Selection")]
public class SetColorOnSelection : MonoBehaviour
{
	UIWidget mWidget;

	/// <summary>
	/// Update the widget's color based on the popup list's selection.
	/// </summary>

	public void SetSpriteBySelection ()
	{
		// Runs only while a popup list is raising its change event; otherwise there is no value to
		// read.
		if (UIPopupList.current == null) return;
		// The widget is looked up lazily on first use and then kept.
		if (mWidget == null) mWidget = GetComponent<UIWidget>();

		// Values not in this list leave the colour unchanged.
		switch (UIPopupList.current.value)
		{
		case "White":mWidget.color = Color.white;break;
		case "Red":mWidget.color = Color.red; break;
		case "Green":mWidget.color = Color.green; break;
		case "Blue":mWidget.color = Color.blue; break;
		case "Yellow":mWidget.color = Color.yellow; break;
		case "Cyan":mWidget.color = Color.cyan; break;
		case "Magenta":mWidget.color = Color.magenta; break;
		}
	}
}
