using UnityEngine;

public class AdjustCameraOthogonalSize : MonoBehaviour {
    public Camera _pCamera;
    // Use this for initialization
    void Start() {
        GameObject pObj = this.gameObject;
        UIRoot pRoot = pObj.GetComponent<UIRoot>();
    }

    // Update is called once per frame
    void Update() {
        float fWidth = 1280.0f / Screen.width;
        float fHeight = 720.0f / Screen.height;
        // Uses the larger ratio; a 1920×1080 display gives 1280/1920 = 720/1080 ≈ 0.667.
        float fSize = fWidth > fHeight ? fWidth : fHeight;
        _pCamera.GetComponent<Camera>().orthographicSize = fSize;
    }
}
