// Stand-in for the Unity engine (UnityEngine): camera, input, 2D physics, renderer and audio.
// Only the members the game's scripts call, plus the sizes a scene sets. No sound device: audio
// is recorded in Engine.Log.
using System;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Orthographic; the camera looks along +z.</summary>
	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public int pixelWidth = 640, pixelHeight = 1136;

		public static Camera main { get { return FindObjectOfType<Camera>(); } }

		float PixelsPerUnit { get { return pixelHeight / (2 * orthographicSize); } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * PixelsPerUnit + pixelWidth / 2f, (p.y - c.y) * PixelsPerUnit + pixelHeight / 2f, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 c = transform.position;
			return new Vector3((s.x - pixelWidth / 2f) / PixelsPerUnit + c.x, (s.y - pixelHeight / 2f) / PixelsPerUnit + c.y, s.z + c.z);
		}
	}

	public static class Input
	{
		internal static bool held;

		/// <summary>In pixels.</summary>
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButton(int button) { return button == 0 && held; }
	}

	public class Collider2D : Behaviour
	{
		internal virtual Vector2 Size { get { return new Vector2(0, 0); } }

		/// <summary>The world box around the collider: min and max corners.</summary>
		internal void Box(out Vector2 min, out Vector2 max)
		{
			min = new Vector2(float.MaxValue, float.MaxValue);
			max = new Vector2(float.MinValue, float.MinValue);
			foreach (int sx in new[] { -1, 1 })
				foreach (int sy in new[] { -1, 1 })
				{
					Vector3 p = transform.TransformPoint(new Vector3(sx * Size.x / 2, sy * Size.y / 2));
					min = new Vector2(Math.Min(min.x, p.x), Math.Min(min.y, p.y));
					max = new Vector2(Math.Max(max.x, p.x), Math.Max(max.y, p.y));
				}
		}

		internal bool Contains(Vector2 p)
		{
			Box(out Vector2 min, out Vector2 max);
			return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y;
		}
	}

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 Size { get { return size; } }
	}

	public struct Ray2D
	{
		public Vector2 origin, direction;

		public Ray2D(Vector2 origin, Vector2 direction)
		{
			float length = Vector2.Distance(direction, new Vector2(0, 0));
			this.origin = origin;
			this.direction = new Vector2(direction.x / length, direction.y / length);
		}
	}

	public struct RaycastHit2D
	{
		/// <summary>Null when the ray touches nothing.</summary>
		public Transform transform;
	}

	public static class Physics2D
	{
		/// <summary>The nearest enabled collider on an active object that the ray touches, one holding the origin included.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
		{
			RaycastHit2D hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach (Collider2D collider in Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled))
			{
				collider.Box(out Vector2 min, out Vector2 max);
				float enter = 0, exit = distance;
				if (!Slab(origin.x, direction.x, min.x, max.x, ref enter, ref exit)) continue;
				if (!Slab(origin.y, direction.y, min.y, max.y, ref enter, ref exit)) continue;
				if (enter < nearest)
				{
					nearest = enter;
					hit.transform = collider.transform;
				}
			}
			return hit;
		}

		static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
		{
			if (direction == 0) return origin >= min && origin <= max;
			float a = (min - origin) / direction, b = (max - origin) / direction;
			enter = Math.Max(enter, Math.Min(a, b));
			exit = Math.Min(exit, Math.Max(a, b));
			return enter <= exit;
		}
	}

	/// <summary>Moves its object by velocity at each physics step.</summary>
	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public sealed class Renderer : Component
	{
		/// <summary>The drawn size in local units (Unity takes it from the mesh).</summary>
		public Vector3 size;

		public Bounds bounds { get { return new Bounds { size = Vector3.Scale(size, transform.lossyScale) }; } }
	}

	public sealed class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;

		/// <summary>Recorded in Engine.Log as "sound: NAME".</summary>
		public void PlayOneShot(AudioClip sound) { Engine.Log.Add("sound: " + sound.name); }

		public void Play() { PlayOneShot(clip); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
