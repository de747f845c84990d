/*
 * Draws a polyline out of NGUI sprites, one per pair of consecutive points in path, each stretched
 * and rotated to span its segment. Start runs InitLines and then DrawLines. DrawLines and
 * SetVisible use the sprites array that InitLines creates, so InitLines must run first. A
 * single-point path gives no segments.
 */
using UnityEngine;

public class Polyline : MonoBehaviour
{
	public UIAtlas atlas;
	public Vector3[] path;
	public string spriteName = "dot";
	public int thickness = 2;
	public int depth = 1;
	public Color color = Color.white;

	private UISprite[] sprites;
	private int total;

	void Start()
	{
		InitLines();
		DrawLines();
	}

	public void InitLines()
	{
		// One segment per pair of consecutive points, so four points give three sprites.
		total = path.Length - 1;
		sprites = new UISprite[total];

		for (int i = 0; i < total; i++)
		{
			UISprite sprite = NGUITools.AddSprite(gameObject, atlas, spriteName, int.MaxValue);
			sprite.name = "Line";
			// The bottom pivot puts the sprite's base on path[i], so its height reaches toward
			// path[i + 1].
			sprite.pivot = UIWidget.Pivot.Bottom;
			sprites[i] = sprite;
			// Sprites stay hidden until DrawLines has sized and placed them.
			sprite.enabled = false;
			sprite.depth = depth;
			sprite.color = color;
		}
	}

	public void DrawLines()
	{
		for (int i = 0; i < sprites.Length; i++)
		{
			UISprite sprite = sprites[i];
			Transform tf = sprite.transform;

			Vector3 point0 = path[i];
			Vector3 point1 = path[i + 1];
			Vector3 dir = point1 - point0;

			// Rotate it
			float ang = Vector3.Angle(dir.normalized, Vector3.up);
			// Angle only gives 0 to 180 degrees, so the sign of the x component picks the side.
			// For dir (1,0), ang is 90 and the sign is +1, so the sprite turns 90 degrees about
			// the back axis and points right.
			float dot = Vector3.Dot(dir.normalized, Vector3.right) < 0 ? -1f : 1f;
			Quaternion rot = Quaternion.AngleAxis(ang * dot, Vector3.back);

			// The length is floored, so a magnitude of 5.9 draws 5 units.
			int length = Mathf.FloorToInt(dir.magnitude);

			sprite.SetDimensions(thickness, length);
			tf.localPosition = path[i];
			tf.localRotation = rot;
			sprite.enabled = true;

		}
	}

	public void SetVisible(bool on)
	{
		foreach (UISprite sprite in sprites)
			sprite.enabled = on;
	}
}
