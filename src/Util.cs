using UnityEngine;
using UnityEngine.UI.ProceduralImage;

/// <summary>
/// Object helpers. Positions given to SetLocalPosition and read by GetX/GetY are screen pixels of
/// the 1280x720 design size, from the top-left corner, y downwards; the local position they set is
/// that point relative to the centre of the full-screen parent.
/// </summary>
public static class Util
{
	/** A child object with a ProceduralImage and a modifier of type T. */
	public static ProceduralImage MakeProceduralImage<T>(string name, out T mod, Transform parent) where T : ProceduralImageModifier, new()
	{
		ProceduralImage image = MakeComponent<ProceduralImage>(name, parent);
		mod = image.gameObject.AddComponent<T>();
		return image;
	}

	/** A child object holding a component of type T. */
	public static T MakeComponent<T>(string name, Transform parent) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent, false);
		return go.AddComponent<T>();
	}

	public static void SetScaleX(Transform t, float x) { t.localScale = new Vector3(x, t.localScale.y, t.localScale.z); }

	public static void SetScaleY(Transform t, float y) { t.localScale = new Vector3(t.localScale.x, y, t.localScale.z); }

	public static void SetScaleXY(Transform t, float x, float y) { t.localScale = new Vector3(x, y, t.localScale.z); }

	public static void SetLocalPosition(Transform t, float x, float y)
	{
		JContext c = Singleton<JContext>.Instance;
		t.localPosition = new Vector3(x - c.width() / 2f, c.height() / 2f - y, t.localPosition.z);
	}

	public static float GetX(Transform t) { return t.localPosition.x + Singleton<JContext>.Instance.width() / 2f; }

	public static float GetY(Transform t) { return Singleton<JContext>.Instance.height() / 2f - t.localPosition.y; }

	/** Shows the image's object when b is true, hides it otherwise. */
	public static void DrawObject(RawebImage obj, bool b) { obj.gameObject.SetActive(b); }

	/** Frees what is no longer used. */
	public static void CleanMemory() { System.GC.Collect(); }

	/** True when both name the same live object. */
	public static bool CheckEqualObject(GameObject a, GameObject b) { return a != null && a == b; }

	/** Turns the object by angle degrees. */
	public static void SetAngle(Transform t, float angle) { t.localEulerAngles = new Vector3(0, 0, angle); }
}
