// Part of the replacement for the NGUI toolkit: UIKeyBinding, which ties a key to its object (no keyboard here; only switched on and off).
using UnityEngine;

public class UIKeyBinding : MonoBehaviour
{
}
