// Stand-in of the engine's rendering (UnityEngine.Camera, Renderer family, Material, Mesh, Texture, Sprite, ParticleSystem, Animator, Gizmos): values are kept, nothing is drawn; the camera's conversions compute for real.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Camera : Behaviour
	{
		static readonly List<Camera> s_cameras = new List<Camera>();
		public Camera() { s_cameras.Add(this); }
		internal override void ResetForCopy() { base.ResetForCopy(); s_cameras.Add(this); }
		float m_aspect = -1f;
		public bool orthographic { get; set; } = true;
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public RenderTexture targetTexture { get; set; }
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public bool allowHDR { get; set; }
		public bool allowMSAA { get; set; }
		public Rect pixelRect
		{
			get
			{
				float w = targetTexture != null ? targetTexture.width : Screen.width, h = targetTexture != null ? targetTexture.height : Screen.height;
				return new Rect(rect.x * w, rect.y * h, rect.width * w, rect.height * h);
			}
		}
		public int pixelWidth { get { return (int)pixelRect.width; } }
		public int pixelHeight { get { return (int)pixelRect.height; } }
		public float aspect
		{
			get { if (m_aspect > 0f) return m_aspect; Rect p = pixelRect; return p.height > 0f ? p.width / p.height : 1f; }
			set { m_aspect = value; }
		}
		public void ResetAspect() { m_aspect = -1f; }
		public void Render() { }

		// The enabled camera tagged MainCamera, else the first enabled camera.
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Camera c in allCameras) { if (c.CompareTag("MainCamera")) return c; if (first == null) first = c; }
				return first;
			}
		}
		public static Camera current { get { return main; } }
		public static Camera[] allCameras
		{
			get
			{
				s_cameras.RemoveAll(c => c.m_destroyed);
				return s_cameras.FindAll(c => c.enabled && c.gameObject != null && c.gameObject.activeInHierarchy).ToArray();
			}
		}
		public static int allCamerasCount { get { return allCameras.Length; } }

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
		public Vector3 ScreenToViewportPoint(Vector3 s) { Rect r = pixelRect; return new Vector3((s.x - r.x) / r.width, (s.y - r.y) / r.height, s.z); }
		public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }
		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(ScreenToViewportPoint(s)); }
		public Ray ViewportPointToRay(Vector3 v)
		{
			Vector3 near = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
			Vector3 dir = orthographic ? transform.rotation * Vector3.forward : near - transform.position;
			return new Ray(near, dir);
		}
		public Ray ScreenPointToRay(Vector3 s) { return ViewportPointToRay(ScreenToViewportPoint(s)); }
		public Matrix4x4 worldToCameraMatrix { get { return Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * transform.worldToLocalMatrix; } }
		public Matrix4x4 projectionMatrix
		{
			get { return Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane); }
			set { }
		}
	}

	public class Renderer : Component
	{
		Material m_shared;
		Material[] m_shared_all;
		bool m_instanced;
		public bool enabled { get; set; } = true;
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public int sortingOrder { get; set; }
		public int sortingLayerID { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public bool receiveShadows { get; set; }
		public int renderingLayerMask { get; set; }
		public Material sharedMaterial { get { return m_shared; } set { m_shared = value; m_instanced = false; } }
		public Material[] sharedMaterials { get { return m_shared_all ?? (m_shared != null ? new[] { m_shared } : new Material[0]); } set { m_shared_all = value; m_shared = value != null && value.Length > 0 ? value[0] : null; } }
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
		public Material[] materials { get { return new[] { material }; } set { sharedMaterials = value; } }
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public bool flipX { get; set; }
		public bool flipY { get; set; }
		public Vector2 size { get; set; }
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
				else if (!m_instanced) { m_mesh = (Mesh)Object.Instantiate(m_mesh); m_instanced = true; }
				return m_mesh;
			}
			set { m_mesh = value; m_instanced = true; }
		}
	}

	public class Mesh : Object
	{
		Vector3[] m_vertices = new Vector3[0];
		public Vector3[] vertices { get { return (Vector3[])m_vertices.Clone(); } set { m_vertices = (Vector3[])value.Clone(); RecalculateBounds(); } }
		public int vertexCount { get { return m_vertices.Length; } }
		public int[] triangles { get; set; } = new int[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Vector2[] uv2 { get; set; } = new Vector2[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Vector4[] tangents { get; set; } = new Vector4[0];
		public Color[] colors { get; set; } = new Color[0];
		public Color32[] colors32 { get; set; } = new Color32[0];
		public Bounds bounds { get; set; }
		public int subMeshCount { get; set; } = 1;
		public void Clear() { Clear(true); }
		public void Clear(bool keepVertexLayout) { m_vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; uv2 = new Vector2[0]; normals = new Vector3[0]; colors = new Color[0]; colors32 = new Color32[0]; bounds = new Bounds(); }
		public void RecalculateBounds()
		{
			if (m_vertices.Length == 0) { bounds = new Bounds(); return; }
			Bounds b = new Bounds(m_vertices[0], Vector3.zero);
			foreach (Vector3 v in m_vertices) b.Encapsulate(v);
			bounds = b;
		}
		public void RecalculateNormals()
		{
			var n = new Vector3[m_vertices.Length];
			int[] t = triangles;
			for (int i = 0; i + 2 < t.Length; i += 3)
			{
				Vector3 f = Vector3.Cross(m_vertices[t[i + 1]] - m_vertices[t[i]], m_vertices[t[i + 2]] - m_vertices[t[i]]);
				n[t[i]] += f; n[t[i + 1]] += f; n[t[i + 2]] += f;
			}
			for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
			normals = n;
		}
		public void RecalculateTangents() { }
		public void MarkDynamic() { }
		public void SetVertices(List<Vector3> v) { vertices = v.ToArray(); }
		public void SetTriangles(int[] t, int submesh) { triangles = t; }
		public void SetTriangles(List<int> t, int submesh) { triangles = t.ToArray(); }
		public void SetUVs(int channel, List<Vector2> uvs) { if (channel == 0) uv = uvs.ToArray(); else uv2 = uvs.ToArray(); }
		public void SetColors(List<Color> c) { colors = c.ToArray(); }
		public int[] GetTriangles(int submesh) { return triangles; }
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, int> s_ids = new Dictionary<string, int>();
		public static Shader Find(string name) { return new Shader { name = name }; }
		public static int PropertyToID(string name) { int id; if (!s_ids.TryGetValue(name, out id)) { id = s_ids.Count + 1; s_ids[name] = id; } return id; }
		public int renderQueue { get; set; } = 2000;
	}

	// Properties by name, kept; "_Color", "_MainTex" back color and mainTexture.
	public class Material : Object
	{
		Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
		Dictionary<string, float> m_floats = new Dictionary<string, float>();
		Dictionary<string, Vector4> m_vectors = new Dictionary<string, Vector4>();
		Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> m_offsets = new Dictionary<string, Vector2>(), m_scales = new Dictionary<string, Vector2>();
		HashSet<string> m_keywords = new HashSet<string>();

		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source) { name = source.name; CopyPropertiesFromMaterial(source); shader = source.shader; renderQueue = source.renderQueue; }
		public Shader shader { get; set; }
		public int renderQueue { get; set; } = 2000;
		public string[] shaderKeywords { get { var a = new string[m_keywords.Count]; m_keywords.CopyTo(a); return a; } set { m_keywords = new HashSet<string>(value); } }
		public void CopyPropertiesFromMaterial(Material m)
		{
			m_colors = new Dictionary<string, Color>(m.m_colors); m_floats = new Dictionary<string, float>(m.m_floats);
			m_vectors = new Dictionary<string, Vector4>(m.m_vectors); m_textures = new Dictionary<string, Texture>(m.m_textures);
			m_offsets = new Dictionary<string, Vector2>(m.m_offsets); m_scales = new Dictionary<string, Vector2>(m.m_scales);
			m_keywords = new HashSet<string>(m.m_keywords);
		}
		internal override Object CloneAsset() { Material m = (Material)CloneRaw(); m.CopyPropertiesFromMaterial(this); return m; }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

		public void SetColor(string n, Color v) { m_colors[n] = v; }
		public Color GetColor(string n) { Color v; return m_colors.TryGetValue(n, out v) ? v : Color.white; }
		public void SetFloat(string n, float v) { m_floats[n] = v; }
		public float GetFloat(string n) { float v; return m_floats.TryGetValue(n, out v) ? v : 0f; }
		public void SetInt(string n, int v) { m_floats[n] = v; }
		public int GetInt(string n) { return (int)GetFloat(n); }
		public void SetVector(string n, Vector4 v) { m_vectors[n] = v; }
		public Vector4 GetVector(string n) { Vector4 v; return m_vectors.TryGetValue(n, out v) ? v : Vector4.zero; }
		public void SetTexture(string n, Texture t) { m_textures[n] = t; }
		public Texture GetTexture(string n) { Texture t; return m_textures.TryGetValue(n, out t) ? t : null; }
		public void SetTextureOffset(string n, Vector2 v) { m_offsets[n] = v; }
		public Vector2 GetTextureOffset(string n) { Vector2 v; return m_offsets.TryGetValue(n, out v) ? v : Vector2.zero; }
		public void SetTextureScale(string n, Vector2 v) { m_scales[n] = v; }
		public Vector2 GetTextureScale(string n) { Vector2 v; return m_scales.TryGetValue(n, out v) ? v : Vector2.one; }
		public bool HasProperty(string n) { return m_colors.ContainsKey(n) || m_floats.ContainsKey(n) || m_vectors.ContainsKey(n) || m_textures.ContainsKey(n); }
		public void EnableKeyword(string k) { m_keywords.Add(k); }
		public void DisableKeyword(string k) { m_keywords.Remove(k); }
		public bool IsKeywordEnabled(string k) { return m_keywords.Contains(k); }
	}

	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Default = 7 }

	public class Texture : Object
	{
		protected int m_width, m_height;
		public virtual int width { get { return m_width; } set { m_width = value; } }
		public virtual int height { get { return m_height; } set { m_height = value; } }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public int anisoLevel { get; set; } = 1;
		public float mipMapBias { get; set; }
	}

	// A texture with real pixels (blank until set).
	public class Texture2D : Texture
	{
		Color[] m_pixels;
		public Texture2D(int width, int height)
		{
			m_width = width; m_height = height;
			m_pixels = new Color[Math.Max(0, width * height)];
		}
		public static Texture2D whiteTexture { get { var t = new Texture2D(4, 4); t.SetPixels(Fill(16, Color.white)); return t; } }
		public static Texture2D blackTexture { get { var t = new Texture2D(4, 4); t.SetPixels(Fill(16, Color.black)); return t; } }
		static Color[] Fill(int n, Color c) { var a = new Color[n]; for (int i = 0; i < n; i++) a[i] = c; return a; }
		public Color GetPixel(int x, int y) { x = Mathf.Clamp(x, 0, m_width - 1); y = Mathf.Clamp(y, 0, m_height - 1); return m_pixels[y * m_width + x]; }
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < m_width && y < m_height) m_pixels[y * m_width + x] = c; }
		public Color[] GetPixels() { return (Color[])m_pixels.Clone(); }
		public void SetPixels(Color[] colors) { Array.Copy(colors, m_pixels, Math.Min(colors.Length, m_pixels.Length)); }
		public Color32[] GetPixels32() { return Array.ConvertAll(m_pixels, c => (Color32)c); }
		public void SetPixels32(Color32[] colors) { SetPixels(Array.ConvertAll(colors, c => (Color)c)); }
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
		public bool Resize(int w, int h) { m_width = w; m_height = h; m_pixels = new Color[w * h]; return true; }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { m_width = width; m_height = height; this.depth = depth; this.format = format; }
		public int depth { get; set; }
		public RenderTextureFormat format { get; set; }
		public int antiAliasing { get; set; } = 1;
		bool m_created;
		public bool Create() { m_created = true; return true; }
		public void Release() { m_created = false; }
		public bool IsCreated() { return m_created; }
		public static RenderTexture active { get; set; }
		public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
		public static RenderTexture GetTemporary(int width, int height, int depth) { return new RenderTexture(width, height, depth); }
		public static void ReleaseTemporary(RenderTexture temp) { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Rect textureRect { get { return rect; } }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; }
		public Vector4 border { get; private set; }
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
			return new Sprite { texture = texture, rect = rect, pivot = Vector2.Scale(pivot, rect.size), pixelsPerUnit = pixelsPerUnit > 0f ? pixelsPerUnit : 100f, border = border, name = texture != null ? texture.name : "" };
		}
	}

	public class LineRenderer : Renderer
	{
		Vector3[] m_positions = new Vector3[0];
		public int positionCount { get { return m_positions.Length; } set { Array.Resize(ref m_positions, Math.Max(0, value)); } }
		[Obsolete("Use positionCount instead.")]
		public void SetVertexCount(int count) { positionCount = count; }
		[Obsolete("Use numPositions instead.")]
		public int numPositions { get { return positionCount; } set { positionCount = value; } }
		public void SetPosition(int index, Vector3 position) { m_positions[index] = position; }
		public Vector3 GetPosition(int index) { return m_positions[index]; }
		public void SetPositions(Vector3[] positions) { m_positions = (Vector3[])positions.Clone(); }
		public int GetPositions(Vector3[] positions) { int n = Math.Min(positions.Length, m_positions.Length); Array.Copy(m_positions, positions, n); return n; }
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public float widthMultiplier { get; set; } = 1f;
		public AnimationCurve widthCurve { get; set; } = AnimationCurve.Constant(0f, 1f, 1f);
		public Color startColor { get; set; } = Color.white;
		public Color endColor { get; set; } = Color.white;
		public Gradient colorGradient { get; set; } = new Gradient();
		public bool useWorldSpace { get; set; } = true;
		public bool loop { get; set; }
		public int numCapVertices { get; set; }
		public int numCornerVertices { get; set; }
		[Obsolete("Use startWidth, endWidth or widthCurve instead.")]
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		[Obsolete("Use startColor, endColor or colorGradient instead.")]
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
	}

	// Emits nothing; keeps whether it is playing and its settings.
	public class ParticleSystem : Component
	{
		bool m_playing, m_paused;
		public ParticleSystem() { main = new MainModule(this); emission = new EmissionModule(); }
		public bool isPlaying { get { return m_playing; } }
		public bool isPaused { get { return m_paused; } }
		public bool isStopped { get { return !m_playing && !m_paused; } }
		public bool isEmitting { get { return m_playing; } }
		public float time { get; set; }
		public int particleCount { get { return 0; } }
		public MainModule main { get; private set; }
		public EmissionModule emission { get; private set; }
		public void Play() { Play(true); }
		public void Play(bool withChildren) { m_playing = true; m_paused = false; ForChildren(withChildren, p => p.Play(false)); }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { m_playing = false; m_paused = false; time = 0f; ForChildren(withChildren, p => p.Stop(false)); }
		public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) { Stop(withChildren); }
		public void Pause() { Pause(true); }
		public void Pause(bool withChildren) { if (m_playing) { m_playing = false; m_paused = true; } ForChildren(withChildren, p => p.Pause(false)); }
		public void Clear() { Clear(true); }
		public void Clear(bool withChildren) { }
		public void Emit(int count) { }
		public void Simulate(float t) { Simulate(t, true, true); }
		public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true); }
		public void Simulate(float t, bool withChildren, bool restart)
		{
			time = restart ? t : time + t; m_playing = false; m_paused = true;
			ForChildren(withChildren, p => p.Simulate(t, false, restart));
		}
		void ForChildren(bool withChildren, Action<ParticleSystem> act)
		{
			if (!withChildren) return;
			foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) act(p);
		}

		[Serializable]
		public class MainModule
		{
			readonly ParticleSystem m_system;
			internal MainModule(ParticleSystem system) { m_system = system; }
			public float duration { get; set; } = 5f;
			public bool loop { get; set; } = true;
			public bool playOnAwake { get; set; } = true;
			public float simulationSpeed { get; set; } = 1f;
			public MinMaxCurve startLifetime { get; set; } = 5f;
			public MinMaxCurve startSpeed { get; set; } = 5f;
			public MinMaxCurve startSize { get; set; } = 1f;
			public MinMaxGradient startColor { get; set; } = Color.white;
			public int maxParticles { get; set; } = 1000;
		}
		[Serializable]
		public class EmissionModule
		{
			public bool enabled { get; set; } = true;
			public MinMaxCurve rateOverTime { get; set; } = 10f;
		}
		public struct MinMaxCurve
		{
			public float constant { get; set; }
			public float constantMin { get; set; }
			public float constantMax { get; set; }
			public MinMaxCurve(float constant) : this() { this.constant = constant; constantMin = constantMax = constant; }
			public MinMaxCurve(float min, float max) : this() { constant = max; constantMin = min; constantMax = max; }
			public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
		}
		public struct MinMaxGradient
		{
			public Color color { get; set; }
			public Color colorMin { get; set; }
			public Color colorMax { get; set; }
			public MinMaxGradient(Color color) : this() { this.color = color; colorMin = colorMax = color; }
			public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
		}
	}
	public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }

	// Keeps its parameters; plays no animation.
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> m_params = new Dictionary<string, object>();
		public float speed { get; set; } = 1f;
		public bool applyRootMotion { get; set; }
		public Object runtimeAnimatorController { get; set; }
		public void SetTrigger(string name) { m_params[name] = true; }
		public void ResetTrigger(string name) { m_params[name] = false; }
		public void SetBool(string name, bool value) { m_params[name] = value; }
		public bool GetBool(string name) { object v; return m_params.TryGetValue(name, out v) && v is bool && (bool)v; }
		public void SetFloat(string name, float value) { m_params[name] = value; }
		public float GetFloat(string name) { object v; return m_params.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
		public void SetInteger(string name, int value) { m_params[name] = value; }
		public int GetInteger(string name) { object v; return m_params.TryGetValue(name, out v) && v is int ? (int)v : 0; }
		public string playing { get; private set; }
		public void Play(string stateName) { playing = stateName; }
		public void Play(string stateName, int layer) { playing = stateName; }
		public void Play(string stateName, int layer, float normalizedTime) { playing = stateName; }
		public void Rebind() { m_params.Clear(); }
		public void Update(float deltaTime) { }
	}

	// Draws nothing; keeps the color and matrix.
	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawRay(Vector3 from, Vector3 direction) { }
		public static void DrawRay(Ray r) { }
		public static void DrawIcon(Vector3 center, string name) { }
		public static void DrawIcon(Vector3 center, string name, bool allowScaling) { }
	}
}
