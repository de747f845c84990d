using UnityEngine;

/// <summary>
/// Marks a button with a label; the farms only switch its object on and off.
/// </summary>
public class LabelButtonPressCtrl : MonoBehaviour
{
}
