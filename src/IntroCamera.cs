/*
 * Activates an intro camera object. Both overloads that take an argument reset playTime, set on,
 * and keep the given border or paddock. The overload without arguments only activates the object.
 */
using UnityEngine;

public class IntroCamera : MonoBehaviour {

    private float playTime;
    private RaceBorder RaceBorder;
    private Paddock Paddock;
    private SimSplineWalker splineWalker;

    private bool startFadeOut;

    private bool on;

    public void StartIntro(RaceBorder border)
    {
        gameObject.SetActive(true);
        playTime = 0f;
        this.RaceBorder = border;
        on = true;
    }

    public void StartIntro(Paddock paddock)
    {
        gameObject.SetActive(true);
        playTime = 0f;
        this.Paddock = paddock;
        on = true;
    }

    public void StartIntro()
    {
        gameObject.SetActive(true);
    }

    void Start()
    {
             
    }

}
