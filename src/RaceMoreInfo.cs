/*
 * Empty component holding no state or behavior.
 */
using UnityEngine;

public class RaceMoreInfo : MonoBehaviour
{
    public RaceMoreInfo()
	{
	}
}
