/*
 * In each LateUpdate, copies the local x and/or y of another transform onto this object's local
 * position and leaves the other axes as they are. LateUpdate runs after every Update, so moves
 * made in Update during the same frame are picked up.
 */
using UnityEngine;

public class PositionSync : MonoBehaviour
{
    public Transform Transform { get; private set; }

    [SerializeField]
    Transform trans;

    [SerializeField]
    bool bX;
    [SerializeField]
    bool bY;

	// Use this for initialization
	void Awake ()
    {
        Transform = transform;
	}
	
	// Update is called once per frame
	void LateUpdate ()
    {
        if (bX)
        {
            float x = trans.localPosition.x;
            Vector3 pos = Transform.localPosition;
            pos.x = x;

            Transform.localPosition = pos;
        }
        if (bY)
        {
            float y = trans.localPosition.y;
            Vector3 pos = Transform.localPosition;
            pos.y = y;

            Transform.localPosition = pos;
        }
	}
}
