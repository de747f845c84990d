/*
 * A component whose Start and Update do nothing.
 */
using UnityEngine;

public class EventBannerList : MonoBehaviour {

    void Start()
    {

    }

    void Update()
    {

    }
}
