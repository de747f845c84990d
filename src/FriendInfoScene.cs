/*
 * An empty MonoBehaviour whose only member is an empty public constructor.
 */
using UnityEngine;

public class FriendInfoScene : MonoBehaviour
{
	public FriendInfoScene () {}
}
