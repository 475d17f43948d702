using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts effects on objects, lists and removes them.
/// </summary>
public class EffectManager
{
	public T AddEffect<T>(GameObject go) where T : JEffect, new()
	{
		return go.AddComponent<T>();
	}

	/** The effects still running on go. */
	public IEnumerable<JEffect> GetEffectList(GameObject go)
	{
		List<JEffect> list = new List<JEffect>();
		foreach (JEffect e in go.GetComponents<JEffect>()) if (!e.isFinished()) list.Add(e);
		return list;
	}

	/** Ends the effects of that name on go; their listeners are not told. */
	public void RemoveEffect(GameObject go, string name)
	{
		foreach (JEffect e in GetEffectList(go)) if (e.hasName(name)) e.remove();
	}
}
