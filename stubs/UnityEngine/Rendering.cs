// Part of the stand-in for the Unity engine: rendering state holders (Camera, Renderer, Material, Shader, Texture, Mesh, lightmaps, render settings, GeometryUtility) that draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextureFormat
	{
		Alpha8 = 1,
		ARGB4444 = 2,
		RGB24 = 3,
		RGBA32 = 4,
		ARGB32 = 5,
		RGB565 = 7
	}

	public enum FogMode
	{
		Linear = 1,
		Exponential = 2,
		ExponentialSquared = 3
	}

	public class Shader : Object
	{
		internal Shader() { }
		/// <summary>
		/// Any name yields a new shader carrying that name, unlike Unity, which returns null when
		/// no shader of that name exists, so a null check after Find never fires here.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object
	{
		internal int m_Width = 8, m_Height = 8;
		protected Texture() { }
		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
	}

	/// <summary>A pixel buffer; nothing is drawn, so ReadPixels reads black.</summary>
	public class Texture2D : Texture
	{
		Color[] m_Pixels;
		public TextureFormat format { get; private set; }

		internal Texture2D() : this(8, 8) { }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_Width = width; m_Height = height; this.format = format;
		}

		Color[] Pixels { get { return m_Pixels ?? (m_Pixels = new Color[Math.Max(0, m_Width * m_Height)]); } }
		public Color GetPixel(int x, int y)
		{
			if (m_Width <= 0 || m_Height <= 0) return new Color(0f, 0f, 0f, 0f);
			x = Mathf.Clamp(x, 0, m_Width - 1); y = Mathf.Clamp(y, 0, m_Height - 1);
			return Pixels[y * m_Width + x];
		}
		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
			Pixels[y * m_Width + x] = color;
		}
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++) SetPixel(destX + x, destY + y, new Color(0f, 0f, 0f, 1f));
		}
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { ReadPixels(source, destX, destY); }
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public bool Resize(int width, int height) { m_Width = width; m_Height = height; m_Pixels = null; return true; }
		/// <summary>Takes its size from a PNG header; other bytes leave it as it is.</summary>
		public bool LoadImage(byte[] data)
		{
			int w, h;
			// Only the first four bytes of the PNG signature and the IHDR width and height
			// (big-endian, bytes 16 to 23) are read, and the pixels reset to transparent black.
			// JPG or other data returns false and leaves the texture as it was, unlike Unity,
			// which decodes the pixels of PNG and JPG data.
			if (!PngSize(data, out w, out h)) return false;
			m_Width = w; m_Height = h; m_Pixels = null;
			return true;
		}

		internal static Texture2D FromBytes(byte[] data, string name)
		{
			Texture2D t = new Texture2D(8, 8);
			t.name = name ?? "";
			if (data != null) t.LoadImage(data);
			return t;
		}
		static bool PngSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d == null || d.Length < 24 || d[0] != 0x89 || d[1] != 0x50 || d[2] != 0x4E || d[3] != 0x47) return false;
			w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
			h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
			return w > 0 && h > 0;
		}
	}

	public class Sprite : Object
	{
		internal Sprite() { }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
		readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

		// a material asset always has a shader (Unity's default one for a placeholder)
		internal Material() { shader = Shader.Find("Standard"); }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			renderQueue = source.renderQueue;
			foreach (var kv in source.m_Colors) m_Colors[kv.Key] = kv.Value;
			foreach (var kv in source.m_Floats) m_Floats[kv.Key] = kv.Value;
			foreach (var kv in source.m_Textures) m_Textures[kv.Key] = kv.Value;
		}
		public Shader shader { get; set; }
		public int renderQueue { get; set; } = 2000;
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string name, Color value) { m_Colors[name] = value; }
		public Color GetColor(string name) { Color c; return m_Colors.TryGetValue(name, out c) ? c : Color.white; }
		public void SetFloat(string name, float value) { m_Floats[name] = value; }
		public float GetFloat(string name) { float f; return m_Floats.TryGetValue(name, out f) ? f : 0f; }
		public void SetTexture(string name, Texture value) { m_Textures[name] = value; }
		public Texture GetTexture(string name) { Texture t; return m_Textures.TryGetValue(name, out t) ? t : null; }
	}

	public class Mesh : Object
	{
		public Vector4[] tangents { get; set; } = new Vector4[0];
	}

	public class MeshFilter : Component
	{
		/// <summary>
		/// mesh returns the shared mesh itself, making an empty one only when there is none, unlike
		/// Unity, which gives this filter its own copy on first access, so edits here reach every
		/// filter sharing the mesh.
		/// </summary>
		public Mesh mesh { get { return sharedMesh ?? (sharedMesh = new Mesh()); } set { sharedMesh = value; } }
		public Mesh sharedMesh { get; set; }
	}

	public class Renderer : Component
	{
		Material[] m_Materials = new Material[0];
		public bool enabled { get; set; } = true;
		/// <summary>
		/// This is always false here, unlike Unity, where it is true while any camera renders the
		/// object; bounds below is likewise a zero-size box at the transform's position, not the
		/// mesh's world bounds.
		/// </summary>
		public bool isVisible { get { return false; } }
		public int lightmapIndex { get; set; } = -1;
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		/// <summary>
		/// material and materials hand back these same Material instances, unlike Unity, which
		/// swaps in per-renderer copies on first access, so a change made through them here also
		/// shows on every renderer sharing the material.
		/// </summary>
		public Material sharedMaterial { get { return m_Materials.Length > 0 ? m_Materials[0] : null; } set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; } }
		/// <summary>The first material (a blank one is made when there is none).</summary>
		public Material material { get { if (sharedMaterial == null) sharedMaterial = new Material { name = name }; return sharedMaterial; } set { sharedMaterial = value; } }
		public Material[] sharedMaterials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; } }
		public Material[] materials { get { return (Material[])m_Materials.Clone(); } set { sharedMaterials = value; } }
	}

	public class MeshRenderer : Renderer { }

	/// <summary>Holds its settings; projects points with them but renders nothing.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public float[] layerCullDistances { get; set; } = new float[32];
		public bool layerCullSpherical { get; set; }
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public Rect pixelRect
		{
			get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
			set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}
		public float aspect { get { Rect p = pixelRect; return p.height > 0f ? p.width / p.height : 1f; } }

		public static Camera main
		{
			get
			{
				foreach (Object o in Engine.FindObjects(typeof(Camera), false, false))
				{
					Camera c = (Camera)o;
					if (c.enabled && c.CompareTag("MainCamera")) return c;
				}
				return null;
			}
		}

		/// <summary>Camera space looks down -z in Unity; world to camera is the inverse transform with z flipped.</summary>
		public Matrix4x4 worldToCameraMatrix
		{
			get
			{
				Matrix4x4 flip = Matrix4x4.identity; flip.m22 = -1f;
				return flip * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse;
			}
		}
		public Matrix4x4 projectionMatrix
		{
			get
			{
				float n = nearClipPlane, f = farClipPlane;
				Matrix4x4 m = new Matrix4x4();
				if (orthographic)
				{
					float h = orthographicSize, w = h * aspect;
					m.m00 = 1f / w; m.m11 = 1f / h; m.m22 = -2f / (f - n); m.m23 = -(f + n) / (f - n); m.m33 = 1f;
				}
				else
				{
					float t = 1f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
					m.m00 = t / aspect; m.m11 = t; m.m22 = -(f + n) / (f - n); m.m23 = -2f * f * n / (f - n); m.m32 = -1f;
				}
				return m;
			}
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 cam = worldToCameraMatrix.MultiplyPoint3x4(position);
			Matrix4x4 p = projectionMatrix;
			float x = p.m00 * cam.x + p.m01 * cam.y + p.m02 * cam.z + p.m03;
			float y = p.m10 * cam.x + p.m11 * cam.y + p.m12 * cam.z + p.m13;
			float w = p.m30 * cam.x + p.m31 * cam.y + p.m32 * cam.z + p.m33;
			if (w == 0f) w = 1e-6f;
			return new Vector3((x / w + 1f) * 0.5f, (y / w + 1f) * 0.5f, -cam.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			Rect r = pixelRect;
			return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float x = position.x * 2f - 1f, y = position.y * 2f - 1f, d = position.z;
			Vector3 local;
			if (orthographic) local = new Vector3(x * orthographicSize * aspect, y * orthographicSize, d);
			else
			{
				float t = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
				local = new Vector3(x * t * aspect * d, y * t * d, d);
			}
			return transform.position + transform.rotation * local;
		}
		public Ray ViewportPointToRay(Vector3 position)
		{
			Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			Vector3 far = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
			return new Ray(near, far - near);
		}
		public Ray ScreenPointToRay(Vector3 position)
		{
			Rect r = pixelRect;
			return ViewportPointToRay(new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, 0f));
		}
	}

	public static class GeometryUtility
	{
		/// <summary>Left, right, bottom, top, near, far planes of the camera's frustum (normals pointing inwards).</summary>
		public static Plane[] CalculateFrustumPlanes(Camera camera)
		{
			Matrix4x4 m = camera.projectionMatrix * camera.worldToCameraMatrix;
			Vector4 r0 = m.GetRow(0), r1 = m.GetRow(1), r2 = m.GetRow(2), r3 = m.GetRow(3);
			Vector4[] eq = { r3 + r0, r3 - r0, r3 + r1, r3 - r1, r3 + r2, r3 - r2 };
			Plane[] planes = new Plane[6];
			for (int i = 0; i < 6; i++)
			{
				Vector3 n = new Vector3(eq[i].x, eq[i].y, eq[i].z);
				float len = n.magnitude;
				planes[i] = new Plane(n, len > 0f ? eq[i].w / len : 0f);
			}
			return planes;
		}
		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
		{
			foreach (Plane p in planes)
			{
				Vector3 n = p.normal, c = bounds.center, e = bounds.extents;
				float r = e.x * Math.Abs(n.x) + e.y * Math.Abs(n.y) + e.z * Math.Abs(n.z);
				if (Vector3.Dot(n, c) + p.distance + r < 0f) return false;
			}
			return true;
		}
	}

	public class LightProbes : Object
	{
		internal LightProbes() { }
	}

	public sealed class LightmapData
	{
		public Texture2D lightmapFar { get; set; }
		public Texture2D lightmapNear { get; set; }
	}

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
		public static LightProbes lightProbes { get; set; }
	}

	public static class RenderSettings
	{
		public static bool fog { get; set; }
		public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
		public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);
		public static float fogDensity { get; set; } = 0.01f;
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; } = 300f;
		public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
		public static float haloStrength { get; set; } = 0.5f;
		public static float flareStrength { get; set; } = 1f;
		public static float flareFadeSpeed { get; set; } = 3f;
		public static Material skybox { get; set; }
	}

	public struct LayerMask
	{
		int m_Mask;
		public int value { get { return m_Mask; } set { m_Mask = value; } }
		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }
		/// <summary>
		/// Only layers 0 to 5 have names here, so a layer a project names in its settings still
		/// gives an empty string, unlike Unity, which returns that name.
		/// </summary>
		static readonly string[] s_Builtin = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		/// <summary>Unity's built-in layer names; other layers have none.</summary>
		public static string LayerToName(int layer) { return layer >= 0 && layer < s_Builtin.Length ? s_Builtin[layer] : ""; }
	}
}
