// Part of the stand-in for the Colorful image effects (AnalogTV, GaussianBlur, Glitch, Letterbox): state holders, nothing is drawn.
using UnityEngine;

namespace Colorful
{
	public class AnalogTV : MonoBehaviour
	{
	}

	public class GaussianBlur : MonoBehaviour
	{
		public int Passes;
		public float Downscaling;
		public float Amount;
	}

	public class Glitch : MonoBehaviour
	{
	}

	public class Letterbox : MonoBehaviour
	{
	}
}
