// Host side of the engine stand-in: what the Unity player does around the scripts (scenes, frames, mouse and keys).
// example/ and tests/ drive the game through it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly Dictionary<string, int> sceneIndex = new Dictionary<string, int>();
		static bool pendingButton;
		static Vector3 pendingMouse;
		static KeyCode pendingKey;

		public static bool quit { get { return Application.quit; } }

		public static void RegisterScene(int index, string name, Action build)
		{
			scenes[index] = build;
			sceneIndex[name] = index;
		}

		// Removes the object and its children from the scene: an asset that Instantiate copies.
		public static GameObject Prefab(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>())
			{
				t.gameObject.prefab = true;
				Scene.objects.Remove(t.gameObject);
			}
			return go;
		}

		// Destroys what DontDestroyOnLoad did not keep, builds the scene, then wakes what it built.
		public static void LoadLevel(object level)
		{
			int index = level is string ? sceneIndex[(string)level] : (int)level;
			foreach (GameObject g in Scene.objects.Where(g => g.transform.parent == null && !g.keep).ToList()) Scene.DestroyNow(g);
			HashSet<GameObject> before = new HashSet<GameObject>(Scene.objects);
			Scene.building = true;
			try { scenes[index](); }
			finally { Scene.building = false; }
			foreach (GameObject g in Scene.objects.Where(g => !before.Contains(g) && g.transform.parent == null).ToList()) Scene.Awaken(g);
		}

		// Forgets every object, kept ones too, and all input and time: a fresh player.
		public static void Reset()
		{
			foreach (GameObject g in Scene.objects.Where(g => g.transform.parent == null).ToList()) Scene.DestroyNow(g);
			Scene.coroutines.Clear();
			Scene.toDestroy.Clear();
			Application.levelToLoad = null;
			Application.quit = false;
			Time.time = 0;
			Input.button = Input.wasButton = pendingButton = false;
			pendingKey = Input.keyDown = KeyCode.None;
		}

		public static void Mouse(bool down, float x, float y)
		{
			pendingButton = down;
			pendingMouse = new Vector3(x, y, 0);
		}

		public static void Key(KeyCode key) { pendingKey = key; }

		public static void Frames(int count)
		{
			for (int i = 0; i < count && !quit; i++) Frame();
		}

		public static void Frame()
		{
			Time.deltaTime = 1f / 60f;
			Time.time += Time.deltaTime;
			Input.wasButton = Input.button;
			Input.button = pendingButton;
			Input.mousePosition = pendingMouse;
			Input.keyDown = pendingKey;
			pendingKey = KeyCode.None;

			Physics.Triggers();
			List<Coroutine> waiting = Scene.coroutines.ToList();
			MonoBehaviour[] scripts = Running();
			foreach (MonoBehaviour b in scripts)
				if (!b.started && Live(b)) { b.started = true; Scene.Send(b, "Start"); }
			foreach (MonoBehaviour b in scripts) if (Live(b)) Scene.Send(b, "Update");
			Resume(waiting, false);
			foreach (MonoBehaviour b in Running()) if (b.started) Scene.Send(b, "LateUpdate");
			foreach (MonoBehaviour b in Running()) if (b.started) Scene.Send(b, "OnGUI");
			Resume(Scene.coroutines.ToList(), true);

			foreach (Object o in Scene.toDestroy.ToList()) Scene.DestroyNow(o);
			Scene.toDestroy.Clear();
			if (Application.levelToLoad != null)
			{
				object level = Application.levelToLoad;
				Application.levelToLoad = null;
				LoadLevel(level);
				if (Application.loading != null) Application.loading.isDone = true;
			}
		}

		static MonoBehaviour[] Running()
		{
			return Scene.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToArray();
		}

		static bool Live(MonoBehaviour b) { return b != null && b.enabled && b.gameObject.activeInHierarchy; }

		static void Resume(List<Coroutine> list, bool endOfFrame)
		{
			foreach (Coroutine c in list)
			{
				if (c.owner == null || !c.owner.gameObject.activeInHierarchy) { c.done = true; }
				else if (!c.done && c.Ready(endOfFrame)) c.Step();
				if (c.done) Scene.coroutines.Remove(c);
			}
		}
	}
}
