/*
 * Plays loading.mp4 full screen with hidden controls whenever enabled.
 */
using UnityEngine;
public class LoadingMoviePlay : MonoBehaviour
{
	void OnEnable()
	{
		Handheld.PlayFullScreenMovie("loading.mp4", Color.black,UnityEngine.FullScreenMovieControlMode.Hidden, UnityEngine.FullScreenMovieScalingMode.AspectFill);
	}
}
