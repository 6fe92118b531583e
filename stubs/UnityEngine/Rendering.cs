// Stand-in of the engine's rendering (UnityEngine.Camera, Renderer family, Material, Mesh, Texture, Sprite, ParticleSystem, Animator, Gizmos): values are kept, nothing is drawn; the camera's conversions compute for real.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		static readonly List<Camera> s_cameras = new List<Camera>();
		public Camera() { s_cameras.Add(this); }
		internal override void ResetForCopy() { base.ResetForCopy(); s_cameras.Add(this); }
		float m_aspect = -1f;
		/// <summary>
		/// A new camera starts orthographic here, whereas Unity's Camera component starts in
		/// perspective.
		/// </summary>
		public bool orthographic { get; set; } = true;
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public RenderTexture targetTexture { get; set; }
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public Rect pixelRect
		{
			get
			{
				float w = targetTexture != null ? targetTexture.width : Screen.width, h = targetTexture != null ? targetTexture.height : Screen.height;
				return new Rect(rect.x * w, rect.y * h, rect.width * w, rect.height * h);
			}
		}
		public float aspect
		{
			get { if (m_aspect > 0f) return m_aspect; Rect p = pixelRect; return p.height > 0f ? p.width / p.height : 1f; }
			set { m_aspect = value; }
		}

		// The enabled camera tagged MainCamera, else the first enabled camera.
		public static Camera main
		{
			get
			{
				Camera first = null;
				// When no enabled camera is tagged MainCamera, this stub returns the first enabled
				// camera, whereas Unity returns null.
				foreach (Camera c in allCameras) { if (c.CompareTag("MainCamera")) return c; if (first == null) first = c; }
				return first;
			}
		}
		public static Camera[] allCameras
		{
			get
			{
				s_cameras.RemoveAll(c => c.m_destroyed);
				return s_cameras.FindAll(c => c.enabled && c.gameObject != null && c.gameObject.activeInHierarchy).ToArray();
			}
		}

		// --- conversions (viewport: 0..1 over the camera's rect; z: distance in front of the camera)
		float HalfHeight(float z) { return orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float hh = HalfHeight(c.z);
			if (hh == 0f) return new Vector3(0.5f, 0.5f, c.z);
			return new Vector3(c.x / (2f * hh * aspect) + 0.5f, c.y / (2f * hh) + 0.5f, c.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float hh = HalfHeight(v.z);
			Vector3 c = new Vector3((v.x - 0.5f) * 2f * hh * aspect, (v.y - 0.5f) * 2f * hh, v.z);
			return transform.position + transform.rotation * c;
		}
		public Vector3 ViewportToScreenPoint(Vector3 v) { Rect r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
		public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }
	}

	public class Renderer : Component
	{
		Material m_shared;
		bool m_instanced;
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get { return m_shared; } set { m_shared = value; m_instanced = false; } }
		// Reading material gives this renderer its own copy, as the engine does.
		public Material material
		{
			get
			{
				if (!m_instanced && m_shared != null) { m_shared = new Material(m_shared); m_instanced = true; }
				return m_shared;
			}
			set { m_shared = value; m_instanced = true; }
		}
		/// <summary>
		/// This stub reads and keeps only one material, unlike Unity, which returns and sets every
		/// material of the renderer.
		/// </summary>
		public Material[] materials { get { return new[] { material }; } set { m_shared = value != null && value.Length > 0 ? value[0] : null; } }
		/// <summary>
		/// This stub gives a zero-size box at the transform's position, unlike Unity, whose bounds
		/// span what the renderer draws.
		/// </summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public override Bounds bounds
		{
			get
			{
				if (sprite == null) return base.bounds;
				Bounds b = sprite.bounds; Vector3 s = transform.lossyScale;
				return new Bounds(transform.TransformPoint(b.center), Vector3.Scale(b.size, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))));
			}
		}
	}
	public class MeshRenderer : Renderer { }

	public class MeshFilter : Component
	{
		Mesh m_mesh; bool m_instanced;
		public Mesh sharedMesh { get { return m_mesh; } set { m_mesh = value; m_instanced = false; } }
		public Mesh mesh
		{
			get
			{
				if (m_mesh == null) { m_mesh = new Mesh(); m_instanced = true; }
				else if (!m_instanced) { m_mesh = Object.Instantiate(m_mesh); m_instanced = true; }
				return m_mesh;
			}
			set { m_mesh = value; m_instanced = true; }
		}
	}

	public class Mesh : Object
	{
		Vector3[] m_vertices = new Vector3[0];
		public Vector3[] vertices { get { return (Vector3[])m_vertices.Clone(); } set { m_vertices = (Vector3[])value.Clone(); } }
		public int[] triangles { get; set; } = new int[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Color[] colors { get; set; } = new Color[0];
		public void Clear() { Clear(true); }
		public void Clear(bool keepVertexLayout) { m_vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; colors = new Color[0]; }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader in this stub, whereas Unity returns null for a shader it
		/// cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	// Properties by name, kept; "_Color" and "_MainTex" back color and mainTextureOffset.
	public class Material : Object
	{
		Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
		Dictionary<string, float> m_floats = new Dictionary<string, float>();
		Dictionary<string, Vector2> m_offsets = new Dictionary<string, Vector2>();

		public Material(Shader shader) { name = shader != null ? shader.name : ""; }
		public Material(Material source) { name = source.name; CopyPropertiesFromMaterial(source); }
		public void CopyPropertiesFromMaterial(Material m)
		{
			m_colors = new Dictionary<string, Color>(m.m_colors); m_floats = new Dictionary<string, float>(m.m_floats);
			m_offsets = new Dictionary<string, Vector2>(m.m_offsets);
		}
		internal override Object CloneAsset() { Material m = (Material)CloneRaw(); m.CopyPropertiesFromMaterial(this); return m; }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }

		public void SetColor(string n, Color v) { m_colors[n] = v; }
		public Color GetColor(string n) { Color v; return m_colors.TryGetValue(n, out v) ? v : Color.white; }
		public void SetFloat(string n, float v) { m_floats[n] = v; }
		public void SetTextureOffset(string n, Vector2 v) { m_offsets[n] = v; }
		public Vector2 GetTextureOffset(string n) { Vector2 v; return m_offsets.TryGetValue(n, out v) ? v : Vector2.zero; }
	}

	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Default = 7 }

	public class Texture : Object
	{
		protected int m_width, m_height;
		public virtual int width { get { return m_width; } set { m_width = value; } }
		public virtual int height { get { return m_height; } set { m_height = value; } }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { m_width = width; m_height = height; }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { m_width = width; m_height = height; }
		/// <summary>
		/// Allocates nothing and always returns true; the depth and format given to the constructor
		/// are not kept.
		/// </summary>
		public bool Create() { return true; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; }
		public Bounds bounds
		{
			get
			{
				Vector2 size = rect.size / pixelsPerUnit;
				Vector2 c = (rect.size * 0.5f - pivot) / pixelsPerUnit;
				return new Bounds(new Vector3(c.x, c.y, 0f), new Vector3(size.x, size.y, 0.2f));
			}
		}
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create(texture, rect, pivot, pixelsPerUnit, Vector4.zero); }
		// pivot is given normalized (0..1 of rect) and kept in pixels, as the engine does.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, Vector4 border)
		{
			return new Sprite { texture = texture, rect = rect, pivot = Vector2.Scale(pivot, rect.size), pixelsPerUnit = pixelsPerUnit > 0f ? pixelsPerUnit : 100f, name = texture != null ? texture.name : "" };
		}
	}

	public class LineRenderer : Renderer
	{
		Vector3[] m_positions = new Vector3[0];
		public int positionCount { get { return m_positions.Length; } set { Array.Resize(ref m_positions, Math.Max(0, value)); } }
		[Obsolete("Use positionCount instead.")]
		public void SetVertexCount(int count) { positionCount = count; }
		public void SetPosition(int index, Vector3 position) { m_positions[index] = position; }
		public void SetPositions(Vector3[] positions) { m_positions = (Vector3[])positions.Clone(); }
		public float widthMultiplier { get; set; } = 1f;
		public AnimationCurve widthCurve { get; set; } = new AnimationCurve();
		/// <summary>
		/// SetWidth does nothing in this stub, unlike Unity, which sets the line's start and end
		/// widths.
		/// </summary>
		[Obsolete("Use startWidth, endWidth or widthCurve instead.")]
		public void SetWidth(float start, float end) { }
		/// <summary>
		/// SetColors does nothing in this stub, unlike Unity, which sets the line's start and end
		/// colors.
		/// </summary>
		[Obsolete("Use startColor, endColor or colorGradient instead.")]
		public void SetColors(Color start, Color end) { }
	}

	// Emits nothing.
	public class ParticleSystem : Component
	{
		public void Play() { }
		public void Stop() { }
		public void Simulate(float t, bool withChildren, bool restart) { }
	}

	// Plays no animation.
	public class Animator : Behaviour
	{
		public void Update(float deltaTime) { }
	}

	// Draws nothing; keeps the color.
	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
