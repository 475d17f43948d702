// Stand-in for the engine's player loop: the host (example, tests) creates objects and runs frames on a clock that it
// advances. Each frame calls Start and Update, resumes coroutines, advances CrossFadeAlpha and destroys what
// Object.Destroy queued, in that order. Application.OpenURL is recorded here instead of opening a browser.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class EngineHost
	{
		private static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<Object> toDestroy = new List<Object>();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static readonly List<UI.Graphic> fading = new List<UI.Graphic>();
		internal static int frame;

		public static readonly List<string> OpenedURLs = new List<string>();
		public static readonly List<string> Errors = new List<string>();

		// Forgets every object and sets the clock back to 0.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList()) if (go.transform.parent == null) go.destroyNow();
			objects.Clear(); toDestroy.Clear(); fading.Clear(); OpenedURLs.Clear(); Errors.Clear(); Input.down = false;
			Time.time = 0; Time.deltaTime = 0; frame = 0;
		}

		public static void Step(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (Behaviour b in behaviours()) if (!b.started && b.isActiveAndEnabled) { b.started = true; call(b, "Start"); }
			foreach (Behaviour b in behaviours()) if (b.isActiveAndEnabled && !b.destroyed) call(b, "Update");
			foreach (MonoBehaviour m in behaviours().OfType<MonoBehaviour>())
				foreach (Coroutine co in m.coroutines.ToList())
					if (!co.done && m.gameObject.activeInHierarchy && ready(co)) advance(co);
			foreach (UI.Graphic g in fading.ToList()) g.fadeStep(deltaTime);
			foreach (Object o in toDestroy.ToList()) o.destroyNow();
			toDestroy.Clear();
		}

		// Puts the pointer at (x, y), pressed or not, for the frames that follow.
		public static void Touch(float x, float y, bool down)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.down = down;
		}

		// Runs frames of frameTime seconds until the given seconds have passed.
		public static void Run(float seconds, float frameTime = 1 / 60f)
		{
			for (float t = 0; t < seconds - 1e-5f; t += frameTime) Step(Math.Min(frameTime, seconds - t));
		}

		// Runs frames until done() holds or maxSeconds of clock have passed, sleeping a little between frames so that
		// work on other threads (web requests) can finish. Returns done().
		public static bool RunUntil(Func<bool> done, float maxSeconds = 10, float frameTime = 1 / 60f)
		{
			for (float t = 0; t < maxSeconds && !done(); t += frameTime)
			{
				Step(frameTime);
				Thread.Sleep(1);
			}
			return done();
		}

		private static List<Behaviour> behaviours()
		{
			return objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>()).ToList();
		}

		internal static void register(GameObject go) { objects.Add(go); }
		// The first live component of type T on an active object, in creation order (Object.FindObjectOfType).
		internal static T findObjectOfType<T>() where T : class
		{
			return objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components).Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
		}
		internal static void unregister(GameObject go) { objects.Remove(go); }
		internal static void destroyAtFrameEnd(Object o) { if (!toDestroy.Contains(o)) toDestroy.Add(o); }

		internal static void added(Behaviour b)
		{
			if (!b.gameObject.activeInHierarchy) return;
			b.awoken = true;
			call(b, "Awake");
			if (b.enabled && !b.destroyed) call(b, "OnEnable");
		}

		// Awake/OnEnable or OnDisable for the behaviours under go whose activity changed; coroutines and fades stop when
		// their object goes inactive.
		internal static void activeChanged(GameObject go, bool nowActive)
		{
			foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
			{
				if (nowActive)
				{
					if (!b.awoken) { b.awoken = true; call(b, "Awake"); }
					if (b.enabled) call(b, "OnEnable");
				}
				else
				{
					if (b.enabled && b.awoken) call(b, "OnDisable");
					if (b is MonoBehaviour m) m.StopAllCoroutines();
					if (b is UI.Graphic g) fading.Remove(g);
				}
			}
			foreach (Transform child in go.transform.children.ToList())
				if (child.gameObject.activeSelf) activeChanged(child.gameObject, nowActive);
		}

		internal static void call(Behaviour b, string method)
		{
			Type type = b.GetType();
			if (!methods.TryGetValue((type, method), out MethodInfo m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[(type, method)] = m;
			}
			if (m == null) return;
			try { m.Invoke(b, null); }
			catch (TargetInvocationException e) { error(e.InnerException); }
		}

		private static bool ready(Coroutine co)
		{
			switch (co.waitingFor)
			{
				case int yieldedAt: return frame > yieldedAt;
				case WaitForSeconds w: return Time.time >= w.until - 1e-5f;
				case AsyncOperation op: return op.isDone;
				default: return true;
			}
		}

		// Resumes a coroutine until it yields something to wait for; nested enumerators run in place.
		internal static void advance(Coroutine co)
		{
			try
			{
				while (!co.done && co.stack.Count > 0)
				{
					IEnumerator top = co.stack.Peek();
					if (!top.MoveNext())
					{
						co.stack.Pop();
						continue;
					}
					if (top is CustomYieldInstruction) { co.waitingFor = frame; return; }
					object y = top.Current;
					if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
					if (y is WaitForSeconds w) w.until = Time.time + w.seconds;
					co.waitingFor = y ?? (object)frame;
					return;
				}
			}
			catch (Exception e) { error(e); }
			co.done = true;
			co.owner.coroutines.Remove(co);
		}

		private static void error(Exception e)
		{
			Errors.Add(e.ToString());
			Debug.LogError(e);
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	// The pointer (one finger or the left mouse button), in screen units with y up; the host moves it with Touch.
	public static class Input
	{
		internal static bool down;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButton(int button) { return button == 0 && down; }
	}
}
