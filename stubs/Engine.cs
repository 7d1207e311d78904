// Stand-in for the Unity engine's objects, components and player loop, written from what the
// game's scripts call, so that they run on .NET. Player is the stand-in's own: the host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name, tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool self = true;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public GameObject gameObject => this;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public bool activeSelf => self;
		public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			self = value;
			foreach (var r in Player.routines)
				if (!r.owner.gameObject.activeInHierarchy) r.dead = true;
			Player.Sync();
		}

		public static GameObject Find(string name) => Player.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		public static GameObject FindWithTag(string tag) => Player.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

		public void SendMessageUpwards(string methodName)
		{
			bool received = false;
			for (var t = transform; t != null; t = t.parent)
				foreach (var b in t.gameObject.GetComponents<MonoBehaviour>())
				{
					var m = Player.Method(b, methodName);
					m?.Invoke(b, null);
					received |= m != null;
				}
			if (!received) Console.WriteLine($"SendMessage {methodName} has no receiver!");
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		Vector3 local;
		Transform up;
		List<Transform> children = new List<Transform>();
		/// <summary>
		/// Rotation stands alone and does not follow the parent's, unlike Unity's world rotation.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			// A child's world position is its parent's position plus the local offset, ignoring
			// the parent's rotation and scale, unlike Unity, which applies both.
			get => up == null ? local : up.position + local;
			set => local = up == null ? value : value - up.position;
		}

		// Like Unity's parent setter, this keeps the world position.
		public Transform parent
		{
			get => up;
			set { var p = position; up?.children.Remove(this); up = value; value?.children.Add(this); position = p; }
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled { get => on; set { on = value; Player.Sync(); } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(string methodName) => StartCoroutine(methodName, (IEnumerator)Player.Method(this, methodName).Invoke(this, null));
		public void StartCoroutine(IEnumerator routine) => StartCoroutine(null, routine);

		void StartCoroutine(string name, IEnumerator routine)
		{
			var r = new Routine { owner = this, name = name, routine = routine };
			Player.routines.Add(r);
			r.Step();
		}

		public void StopCoroutine(string methodName)
		{
			foreach (var r in Player.routines)
				if (r.owner == this && r.name == methodName) r.dead = true;
		}
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	class Routine
	{
		public MonoBehaviour owner;
		public string name;
		public IEnumerator routine;
		public double at;
		public bool dead;

		public void Step()
		{
			// Any yielded value other than WaitForSeconds resumes on the next frame, unlike Unity,
			// which runs a yielded IEnumerator to its end first.
			if (!routine.MoveNext()) dead = true;
			else at = Player.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
		}
	}

	// The stand-in's player loop: the scene's objects, the build list and the frames.
	public static class Player
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static List<Routine> routines = new List<Routine>();
		internal static double time;
		internal static int pending = -1;
		static bool building;

		internal static MethodInfo Method(object o, string name) =>
			o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		static List<MonoBehaviour> Live() => objects.Where(o => o.activeInHierarchy)
			.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();

		static void Each(string message)
		{
			foreach (var b in Live())
				if (b.started) Method(b, message)?.Invoke(b, null);
		}

		public static void Frame(float seconds = 1 / 60f)
		{
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			// Only Start, Update and LateUpdate are called in this stub; Unity also sends Awake,
			// OnEnable and OnDisable.
			foreach (var b in Live())
				if (!b.started) { b.started = true; Method(b, "Start")?.Invoke(b, null); }
			Each("Update");
			foreach (var r in routines.ToList())
				if (!r.dead && time >= r.at - 1e-4) r.Step();
			routines.RemoveAll(r => r.dead);
			Each("LateUpdate");
			Input.buttonDown = false;
			Input.keyDown = Input.keyUp = null;
			Load();
		}

		// Runs frames until that much game time has passed.
		public static void Wait(float seconds)
		{
			for (double end = time + seconds - 1e-4; time < end;) Frame();
		}

		public static void Load()
		{
			if (pending < 0) return;
			Application.loadedLevel = pending;
			pending = -1;
			// The old scene's objects are dropped without the OnDestroy that Unity would send.
			objects.Clear();
			routines.Clear();
			Console.WriteLine($"scene {Application.loadedLevel} {scenes[Application.loadedLevel].name} loaded");
			building = true;
			scenes[Application.loadedLevel].build();
			building = false;
			Sync();
		}

		// An AudioSource with a clip plays it when it becomes enabled on an active object, once the
		// scene is built.
		internal static void Sync()
		{
			if (building) return;
			foreach (var a in objects.SelectMany(o => o.GetComponents<AudioSource>()))
			{
				bool live = a.enabled && a.gameObject.activeInHierarchy && a.clip != null;
				if (live && !a.live) a.PlayOneShot(a.clip);
				a.live = live;
			}
		}
	}
}
