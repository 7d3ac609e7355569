// Stand-in for the Unity engine: scene objects, components and the player loop that the example drives.
// No physics and no rendering: the example sends the physics messages itself.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>A new GameObject with a copy of each of the original's components; returns the copy of original.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			// The clone is always active in this stub, while Unity's copy keeps the original's
			// activeSelf.
			GameObject clone = new GameObject (source.name);
			clone.components.Clear ();
			Object result = clone;
			// Only the source's own components are copied, not its child objects, unlike Unity,
			// which clones the whole hierarchy.
			foreach (Component component in source.components) {
				Component copy = (Component)component.MemberwiseClone ();
				copy.gameObject = clone;
				if (copy is MonoBehaviour behaviour) behaviour.started = false;
				clone.components.Add (copy);
				if (component == original) result = copy;
			}
			clone.transform = clone.GetComponent<Transform> ();
			clone.transform.parent = null;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return result;
		}

		public static Object[] FindObjectsOfType (System.Type type) {
			// Only components are searched, so asking for GameObject gives an empty array in this
			// stub, while Unity returns the active GameObjects.
			Component[] found = Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).Where (type.IsInstanceOfType).ToArray ();
			System.Array array = System.Array.CreateInstance (type, found.Length);
			found.CopyTo (array, 0);
			return (Object[])array;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name = "GameObject") {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			// Only the flag changes in this stub, while Unity also calls OnEnable or OnDisable on
			// the object's scripts.
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>Calls methodName, public or not, on each MonoBehaviour of this object that has it.</summary>
		public void SendMessage (string methodName, object value) {
			// An object with no receiver is silently skipped in this stub, while Unity's default
			// logs an error.
			Engine.Send (new[] { this }, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInParent<T> () {
			// This stub also searches inactive parents, unlike Unity, which returns components
			// only from active objects.
			for (Transform t = transform; t != null; t = t.parent) {
				T component = t.GetComponent<T> ();
				if (component != null) return component;
			}
			return default (T);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		/// <summary>Runs the routine to its first yield now; Engine.Frame resumes it when it is due.</summary>
		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume (routine);
		}
	}

	public class Collider : Component {
	}

	public class Collision {
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {
		/// <summary>
		/// A plain field in this stub, so assigning it keeps localPosition and the world position
		/// moves, while Unity's parent setter keeps the world position as SetParent does.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition;
		Quaternion rotationInParent = Quaternion.identity;

		public Quaternion localRotation {
			get { return rotationInParent; }
			// new Quaternion(), all zeros, counts as no rotation.
			set { rotationInParent = value.w == 0 && value.x == 0 && value.y == 0 && value.z == 0 ? Quaternion.identity : value; }
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
		}

		public void SetParent (Transform p) {
			SetParent (p, true);
		}

		public void SetParent (Transform p, bool worldPositionStays) {
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			parent = p;
			if (worldPositionStays) {
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public void LookAt (Vector3 worldPosition) {
			if (worldPosition != position) rotation = Quaternion.LookRotation (worldPosition - position);
		}

		public void Rotate (Vector3 axis, float angle) {
			localRotation = localRotation * Quaternion.AngleAxis (angle, axis);
		}

		public Vector3 InverseTransformPoint (Vector3 worldPosition) {
			return Quaternion.Inverse (rotation) * (worldPosition - position);
		}
	}

	/// <summary>The part of the Unity player that the example drives. Not a Unity API.</summary>
	public static class Engine {
		/// <summary>The build's scenes in order; a scene's index is Application.loadedLevel.</summary>
		public static string[] scenes = new string[0];
		/// <summary>Makes the named scene's objects.</summary>
		public static System.Action<string> build;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static string sceneToLoad;
		static List<(IEnumerator routine, float time, int frame)> waiting = new List<(IEnumerator, float, int)> ();
		static int frame;

		public static void Frame () {
			if (sceneToLoad != null) {
				Application.loadedLevelName = sceneToLoad;
				Application.loadedLevel = System.Array.IndexOf (scenes, sceneToLoad);
				sceneToLoad = null;
				objects.Clear ();
				waiting.Clear ();
				build (Application.loadedLevelName);
				Send (objects, "OnLevelWasLoaded", Application.loadedLevel);
			}
			List<MonoBehaviour> behaviours = objects.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour b in behaviours) {
				if (!b.started && b.gameObject.activeInHierarchy) {
					b.started = true;
					Call (b, "Start", null);
				}
			}
			foreach (MonoBehaviour b in behaviours) {
				if (b.started && b.gameObject.activeInHierarchy) Call (b, "Update", null);
			}
			foreach (var w in waiting.ToList ()) {
				if (frame > w.frame && Time.time >= w.time) {
					waiting.Remove (w);
					Resume (w.routine);
				}
			}
			Time.time += Time.deltaTime;
			frame++;
		}

		internal static void Resume (IEnumerator routine) {
			if (routine.MoveNext ()) waiting.Add ((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frame));
		}

		internal static void Send (IEnumerable<GameObject> targets, string methodName, object value) {
			foreach (GameObject g in targets.Where (g => g.activeInHierarchy).ToList ()) {
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToList ()) Call (b, methodName, value);
			}
		}

		/// <summary>Calls the method, public or not, with the value where it takes one. Script exceptions are not caught.</summary>
		static void Call (MonoBehaviour b, string methodName, object value) {
			MethodInfo method = b.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke (b, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new[] { value }, null);
		}
	}
}
