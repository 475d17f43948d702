using System;
using System.IO;
using com.dalmelin.JSprite;
using UnityEngine;

/// <summary>
/// Art and sound of the scripts by path or URL. Everything resolves to the asset named by the
/// path's file (Resources.Load), so no network is needed; a sprite-sheet frame path "file.spr,N"
/// gives the sheet's frame sprite. Callbacks come at once, before the call returns.
/// </summary>
public class ResManager : MonoBehaviour
{
	private AudioSource uiPlayer;

	/** The white sprite borders are drawn with. */
	public Sprite systemWhite { get { return Resources.Load<Sprite>("sys_images/white"); } }

	/** Loads the sprite of path; preloadOnly loads without calling back. */
	public void getJSpriteFromDynamic(string path, bool b, string pageName, DateTime when, bool preloadOnly, Action<Sprite> cb)
	{
		Sprite sprite = Singleton<SpriteManager>.Instance.LoadSprite(path);
		if (!preloadOnly && cb != null) cb(sprite);
	}

	/** The local file of a movie, or null when there is no url. */
	public void getVideo(string url, Action<string> cb)
	{
		cb(string.IsNullOrEmpty(url) ? null : Path.Combine("movies", Path.GetFileName(url)));
	}

	/** The clip of a sound path or URL, or null when there is none. */
	public void getMediaPlayerFromDynamic(string url, bool b, string pageName, DateTime when, Action<AudioClip> cb)
	{
		cb(string.IsNullOrEmpty(url) ? null : Resources.Load<AudioClip>(withoutExtension(url)));
	}

	/** Plays the UI sound of that number (1: click). */
	public void PlaySound(int id)
	{
		if (uiPlayer == null) uiPlayer = gameObject.AddComponent<AudioSource>();
		uiPlayer.clip = Resources.Load<AudioClip>("sounds/ui_" + id);
		uiPlayer.Play();
	}

	public static string withoutExtension(string path)
	{
		int dot = path.LastIndexOf('.');
		return dot > path.LastIndexOf('/') ? path.Substring(0, dot) : path;
	}
}
