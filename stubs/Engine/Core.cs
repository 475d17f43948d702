// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, RectTransform, coroutines). Written from the callers in src/: no scenes, no rendering. The engine's part of
// calling Awake/OnEnable/Start/Update/OnDisable and running coroutines is done by EngineHost frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public partial class Object
	{
		public string name;
		internal bool destroyed;

		public static void Destroy(Object obj)
		{
			if (obj != null) EngineHost.destroyAtFrameEnd(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj != null) obj.destroyNow();
		}

		internal virtual void destroyNow() { destroyed = true; }

		public static T FindObjectOfType<T>() where T : Object { return EngineHost.findObjectOfType<T>(); }

		// A destroyed object equals null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public sealed partial class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			// Every new object gets a RectTransform here, while the engine gives a plain Transform
			// unless a RectTransform is added, so casts to RectTransform that would fail in the
			// engine succeed in this stub.
			components.Add(new RectTransform { gameObject = this });
			EngineHost.register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool before = activeInHierarchy;
			active = value;
			if (before != activeInHierarchy) EngineHost.activeChanged(this, activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			if (c is Behaviour b) EngineHost.added(b);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : class
		{
			return components.Where(c => !c.destroyed).OfType<T>().ToArray();
		}

		// Components of this object and its active children, depth first in hierarchy order.
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
		{
			List<T> list = new List<T>();
			collect(list, includeInactive);
			return list.ToArray();
		}

		private void collect<T>(List<T> list, bool includeInactive) where T : class
		{
			if (!includeInactive && !activeInHierarchy) return;
			list.AddRange(GetComponents<T>());
			foreach (Transform child in transform.children.ToList())
				child.gameObject.collect(list, includeInactive);
		}

		internal override void destroyNow()
		{
			if (destroyed) return;
			bool wasActive = activeInHierarchy;
			foreach (Transform child in transform.children.ToList()) child.gameObject.destroyNow();
			if (wasActive) EngineHost.activeChanged(this, false);
			transform.SetParent(null);
			foreach (Component c in components) c.destroyed = true;
			destroyed = true;
			EngineHost.unregister(this);
		}
	}

	public partial class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : class { return gameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		internal override void destroyNow()
		{
			if (this is Transform) { gameObject.destroyNow(); return; }
			if (this is Behaviour b && !destroyed && b.isActiveAndEnabled) EngineHost.call(b, "OnDisable");
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public partial class Behaviour : Component
	{
		private bool isEnabled = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (gameObject != null && gameObject.activeInHierarchy && awoken)
					EngineHost.call(this, value ? "OnEnable" : "OnDisable");
			}
		}

		public bool isActiveAndEnabled { get { return isEnabled && gameObject != null && gameObject.activeInHierarchy; } }
	}

	public class Coroutine
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingFor;
		internal bool done;
		internal MonoBehaviour owner;
	}

	public partial class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		// Runs the routine at once up to its first yield, then on each frame, as the engine does.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = this };
			co.stack.Push(routine);
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				co.done = true;
				return co;
			}
			coroutines.Add(co);
			EngineHost.advance(co);
			return co;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine co in coroutines) co.done = true;
			coroutines.Clear();
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		internal float until = float.NaN;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		private readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		private readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return predicate(); } }
	}

	public class AsyncOperation
	{
		public virtual bool isDone { get; internal set; }
	}

	public partial class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles = Vector3.zero;

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// worldPositionStays is ignored, so localPosition, localScale and localEulerAngles stay as
		/// they are; the engine, given true, changes them to keep the object's world position,
		/// rotation and scale.
		/// </summary>
		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			bool before = gameObject.activeInHierarchy;
			if (parent != null) parent.children.Remove(this);
			parent = newParent;
			if (parent != null) parent.children.Add(this);
			if (!gameObject.destroyed && before != gameObject.activeInHierarchy) EngineHost.activeChanged(gameObject, !before);
		}

		public void SetAsLastSibling()
		{
			// A root object keeps its place here; the engine moves it to the end of the scene's
			// root objects.
			if (parent == null) return;
			parent.children.Remove(this);
			parent.children.Add(this);
		}

		// The child of that name; null when missing.
		public Transform Find(string name)
		{
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}
	}

	public partial class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
		public Vector2 offsetMin = Vector2.zero;
		public Vector2 offsetMax = Vector2.zero;
	}
}
