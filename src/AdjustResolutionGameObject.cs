/*
 * An empty component; attaching it adds no behaviour to its GameObject.
 */
using UnityEngine;

public class AdjustResolutionGameObject : MonoBehaviour 
{
}
