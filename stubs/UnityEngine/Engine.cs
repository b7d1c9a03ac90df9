// Stand-in for the rest of the Unity engine that the scripts call: camera, physics, input, time, scene loading,
// GUI, screen, logging, and components that only keep the state the scripts set and read (no sound, no pixels).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;

		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		/// <summary>
		/// Mapping here is always orthographic with orthographicSize, with z passed through, unlike
		/// Unity, whose cameras are perspective by default.
		/// </summary>
		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((p.x / HalfWidth + 1) / 2 * Screen.width, (p.y / orthographicSize + 1) / 2 * Screen.height, p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 p = new Vector3((position.x / Screen.width * 2 - 1) * HalfWidth, (position.y / Screen.height * 2 - 1) * orthographicSize, position.z);
			return transform.position + transform.rotation * p;
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane)), transform.rotation * Vector3.forward);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		// The box's corners in world space.
		internal IEnumerable<Vector3> Corners()
		{
			for (int i = 0; i < 8; i++)
				yield return transform.TransformPoint(center + new Vector3(((i & 1) - 0.5f) * size.x, ((i >> 1 & 1) - 0.5f) * size.y, ((i >> 2) - 0.5f) * size.z));
		}

		internal Bounds WorldBounds()
		{
			Vector3[] c = Corners().ToArray();
			Vector3 min = new Vector3(c.Min(p => p.x), c.Min(p => p.y), c.Min(p => p.z));
			Vector3 max = new Vector3(c.Max(p => p.x), c.Max(p => p.y), c.Max(p => p.z));
			return new Bounds((min + max) / 2, max - min);
		}

		// Distance along the ray to the box, by the slab test in the box's own space; -1 for a miss.
		internal float Hit(Ray ray)
		{
			Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
			Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - center - o;
			float near = float.MinValue, far = float.MaxValue;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { Mathf.Abs(size.x) / 2, Mathf.Abs(size.y) / 2, Mathf.Abs(size.z) / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (ds[i] == 0) { if (Mathf.Abs(os[i]) > hs[i]) return -1; continue; }
				float a = (-hs[i] - os[i]) / ds[i], b = (hs[i] - os[i]) / ds[i];
				near = Mathf.Max(near, Mathf.Min(a, b));
				far = Mathf.Min(far, Mathf.Max(a, b));
			}
			if (near > far || far < 0) return -1;
			Vector3 p = transform.TransformPoint(center + o + d * Mathf.Max(near, 0));
			Vector3 v = p - ray.origin;
			return Mathf.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
		}
	}

	public static class Physics
	{
		internal static IEnumerable<BoxCollider> Colliders()
		{
			return Scene.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()).Where(c => c.enabled);
		}

		/// <summary>
		/// Only enabled box colliders on active objects are tested, and there is no distance or
		/// layer limit, unlike Unity, which tests every collider type.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (BoxCollider c in Colliders())
			{
				float d = c.Hit(ray);
				if (d >= 0 && d < hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = d };
			}
			return hitInfo.collider != null;
		}

		static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		// OnTriggerEnter on both sides when two colliders, one a trigger, begin to overlap.
		internal static void Triggers()
		{
			// Overlap is judged by world-aligned bounds, and no Rigidbody is needed. Unity
			// requires a Rigidbody on one side and also sends OnTriggerStay and OnTriggerExit,
			// which are never sent here.
			BoxCollider[] all = Colliders().ToArray();
			Bounds[] b = all.Select(c => c.WorldBounds()).ToArray();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					if (!(all[i].isTrigger || all[j].isTrigger) || !Overlap(b[i], b[j])) continue;
					Tuple<Collider, Collider> pair = Tuple.Create<Collider, Collider>(all[i], all[j]);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					foreach (MonoBehaviour m in all[i].gameObject.components.OfType<MonoBehaviour>()) Scene.Send(m, "OnTriggerEnter", all[j]);
					foreach (MonoBehaviour m in all[j].gameObject.components.OfType<MonoBehaviour>()) Scene.Send(m, "OnTriggerEnter", all[i]);
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		static bool Overlap(Bounds a, Bounds b)
		{
			return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z;
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static bool button, wasButton;
		internal static KeyCode keyDown;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButton(int button) { return button == 0 && Input.button; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Input.button && !wasButton; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !Input.button && wasButton; }
		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float until;
		public WaitForSeconds(float seconds) { until = Time.time + seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public static class Application
	{
		internal static object levelToLoad;
		internal static AsyncOperation loading;
		internal static bool quit;

		public static void LoadLevel(int index) { levelToLoad = index; }
		public static void LoadLevel(string name) { levelToLoad = name; }
		public static AsyncOperation LoadLevelAsync(int index)
		{
			levelToLoad = index;
			return loading = new AsyncOperation();
		}
		public static void Quit() { quit = true; }
		/// <summary>
		/// Only logs the address, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static bool fullScreen = true;
		public static int sleepTimeout;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogException(Exception exception) { Console.WriteLine(exception); }
	}

	public class GUIStyleState { public Color textColor; }

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyle() { }
		public GUIStyle(GUIStyle other) { fontSize = other.fontSize; normal.textColor = other.normal.textColor; }
	}

	public class GUISkin
	{
		public GUIStyle button = new GUIStyle(), label = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white;

		// True when the mouse went down inside the rect this frame (GUI y runs from the top).
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			// Unity's GUI.Button returns true when the mouse is released over it, not when it goes
			// down.
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
		/// <summary>
		/// Label and DrawTexture draw nothing here.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public class Renderer : Component
	{
		Material shared;
		public bool enabled = true;
		public int sortingOrder;
		public Material material { get { return shared ?? (shared = new Material()); } set { shared = value; } }

		internal override Object Clone()
		{
			Renderer copy = (Renderer)base.Clone();
			copy.shared = null;
			return copy;
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Material : Object
	{
		public Shader shader;
	}

	public class Shader : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool mute, loop, playOnAwake = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }
		public bool Play() { return isPlaying = true; }
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class HideInInspector : Attribute { }
	public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour { }
}
