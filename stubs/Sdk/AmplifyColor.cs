// Part of the stand-in for the Amplify Color camera effect (AmplifyColorEffect): a state holder, nothing is drawn.
using UnityEngine;

public class AmplifyColorEffect : MonoBehaviour
{
	/// <summary>
	/// The colour-grading look-up texture; null grades nothing.
	/// </summary>
	public Texture LutTexture;
}
