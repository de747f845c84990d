/*
 * Closes the emoticon picker when it loses NGUI selection, unless the pointer is over one of the
 * _goCollider colliders. The check casts a ray from the mouse through the camera tagged UICamera.
 * Without such a camera, the picker closes directly.
 */
using UnityEngine;

public class EmoticonContainer : MonoBehaviour
{
    [SerializeField]
    private GameObject[] _goCollider = null;

    void OnSelect(bool isSelected)
    {
        if (!isSelected)
        {
            GameObject goUICamera = GameObject.FindGameObjectWithTag("UICamera");
            if (goUICamera != null)
            {
                Camera uiCam = goUICamera.GetComponent<Camera>();
                RaycastHit hit = new RaycastHit();
                Ray ray = uiCam.ScreenPointToRay(Input.mousePosition);

                for (int i = 0; i < _goCollider.Length; ++i)
                {
                    if (_goCollider[i].GetComponent<Collider>().Raycast(ray, out hit, uiCam.farClipPlane))
                    {
                        return;
                    }
                }
            }
            gameObject.SetActive(false);
        }
    }
}
