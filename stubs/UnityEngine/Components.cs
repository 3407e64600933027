// A plain stand-in for the Unity engine (not Unity): renderers, assets, camera, colliders and
// audio. Nothing is drawn or heard; sizes, colours and what plays are kept for the scripts and `show`.
using System;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name; color = source.color; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public Vector2 pivot; // normalized, as given to Create

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture.name };
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		Material _material;
		bool own;

		// Each renderer works on its own copy, made the first time it is asked for.
		public Material material {
			get {
				if (_material == null) _material = new Material("Default");
				else if (!own) _material = new Material(_material);
				own = true;
				return _material;
			}
			set { _material = value; own = false; }
		}

		internal override void cloned()
		{
			if (_material != null) _material = new Material(_material);
			own = _material != null;
		}

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;

		// 100 sprite pixels make a world unit; the pivot sits on the position.
		public override Bounds bounds {
			get {
				if (sprite == null) return base.bounds;
				Vector3 s = transform.lossyScale;
				float w = sprite.rect.width / 100f * Math.Abs(s.x), h = sprite.rect.height / 100f * Math.Abs(s.y);
				Vector3 p = transform.position;
				return new Bounds(new Vector3(p.x + (0.5f - sprite.pivot.x) * w, p.y + (0.5f - sprite.pivot.y) * h, p.z), new Vector3(w, h, 0));
			}
		}
	}

	public class MeshRenderer : Renderer
	{
		// A TextMesh beside it is centred on the position: a character is 0.1 wide and a line 0.2
		// high per unit of characterSize.
		public override Bounds bounds {
			get {
				TextMesh mesh = GetComponent<TextMesh>();
				if (mesh == null || string.IsNullOrEmpty(mesh.text)) return base.bounds;
				string[] lines = mesh.text.Split('\n');
				int longest = 0;
				foreach (string line in lines) longest = Math.Max(longest, line.Length);
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(longest * 0.1f * mesh.characterSize * Math.Abs(s.x), lines.Length * 0.2f * mesh.characterSize * Math.Abs(s.y), 0));
			}
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public float characterSize = 1;
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main {
			get {
				foreach (Camera c in (Camera[])Object.FindObjectsOfType(typeof(Camera)))
					if (c.enabled && c.tag == "MainCamera") return c;
				return null;
			}
		}

		// Orthographic: the screen height spans twice orthographicSize world units.
		float unit { get { return 2 * orthographicSize / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width * 0.5f) * unit, c.y + (p.y - Screen.height * 0.5f) * unit, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / unit + Screen.width * 0.5f, (p.y - c.y) / unit + Screen.height * 0.5f, p.z - c.z);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class PolygonCollider2D : Collider2D { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool playOnAwake = true;
		bool playing;
		double started;

		// A clip plays for its length unless it loops; without a clip nothing plays.
		public bool isPlaying { get { return playing && clip != null && (loop || Host.realtime - started < clip.length); } }

		public void Play()
		{
			playing = clip != null;
			started = Host.realtime;
		}

		public void Stop() { playing = false; }
	}
}
