/*
 * Shows the live coin count and a frame rate on the attached GUIText every frame. The static
 * _coinCount is shared with Spawner, which increments it, and Remover, which decrements it.
 */
using UnityEngine;

public class CoinCount : MonoBehaviour {
    public static int _coinCount;
    private int frameCount = 0;
    private double dt = 0.0;
    private double fps = 0.0;
    private float updateRate = 4.0f;
	void Start () {
        _coinCount = 0;
	}
	
	// Update is called once per frame
	void Update () {
        frameCount++;
        dt += Time.deltaTime;
        // With updateRate 4, fps is recomputed once more than 0.25 s has built up; 15 frames over
        // 0.26 s gives about 57.7. Only 0.25 s is subtracted, so the leftover time carries into
        // the next window.
        if (dt > 1.0 / updateRate)
        {
            fps = frameCount / dt;
            frameCount = 0;
            dt -= 1.0 / updateRate;
        }

        string Frame = string.Format("{0}개 fps:{1}", _coinCount, fps);
        this.GetComponent<GUIText>().text = Frame;
	}
}
