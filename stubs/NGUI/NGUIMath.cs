// Part of the replacement for the NGUI toolkit: NGUIMath, widget bounds and the spring helpers used for momentum.
using UnityEngine;

public static class NGUIMath
{
	/// <summary>The bounds of every active widget under content (content included), in relativeTo's space.</summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
	{
		if (content == null || relativeTo == null) return new Bounds(Vector3.zero, Vector3.zero);
		UIWidget[] widgets = content.GetComponentsInChildren<UIWidget>();
		bool found = false;
		Bounds b = new Bounds(Vector3.zero, Vector3.zero);
		foreach (UIWidget w in widgets)
		{
			if (!w.enabled) continue;
			foreach (Vector3 corner in w.worldCorners)
			{
				Vector3 p = relativeTo.InverseTransformPoint(corner);
				if (!found) { b = new Bounds(p, Vector3.zero); found = true; }
				else b.Encapsulate(p);
			}
		}
		return b;
	}

	/// <summary>Moves from toward to like a spring of the given strength over deltaTime.</summary>
	public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
	{
		float factor = 1f - Mathf.Exp(-strength * deltaTime);
		return Vector3.Lerp(from, to, factor);
	}

	/// <summary>
	/// Slows velocity (a per-frame amount at 60 frames a second) down over deltaTime with the given strength, and
	/// answers how far it carried in that time.
	/// </summary>
	public static Vector3 SpringDampen(ref Vector3 velocity, float strength, float deltaTime)
	{
		float keep = Mathf.Exp(-strength * deltaTime);
		Vector3 travelled = velocity * ((1f - keep) / strength * 60f);
		velocity = velocity * keep;
		return travelled;
	}
}
