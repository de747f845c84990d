using UnityEngine;

/// <summary>
/// Sits on a label and switches it between looks set in the inspector; SetData(i) applies look i.
/// The roulette screens use 0 for the selected or enabled look and 1 for the dimmed one, and the
/// chip count uses 0, 1 and 2 for bronze, silver and gold.
/// </summary>
public class UILabelChange : MonoBehaviour
{
	public Color[] colors		= { Color.white, new Color(0.5f, 0.5f, 0.5f, 1f), Color.white };
	public Color[] effectColors	= { Color.black, Color.black, Color.black };

	public void SetData(int nIndex)
	{
		UILabel label = GetComponent<UILabel>();
		label.color = colors[nIndex];
		label.effectColor = effectColors[nIndex];
	}
}
