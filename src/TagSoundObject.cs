using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A sound tag on the learning screen: loads its clip (then the tag is Loaded), plays it after
/// its start delay as many times as its loop number says, and after it ends asks for its
/// stop-next page once that page's delay has passed.
/// </summary>
public class TagSoundObject : TagObject
{
	private TagSound tagSound;
	private AudioSource player;

	public override Tag getTag() { return tagSound; }

	public override void release()
	{
		lock (lockObject)
		{
			base.release();
			tagSound = null;
		}
	}

	public TagSoundObject Init(TagSound tagSound, string pageName, DateTime pageStartTime)
	{
		this.tagSound = tagSound;
		player = GetComponent<AudioSource>();
		Scenegleton<ResManager>.Instance.getMediaPlayerFromDynamic(tagSound.getUrlRandom(), true, pageName, pageStartTime, delegate(AudioClip clip)
		{
			player.clip = clip;
			tagSound.Loaded = true;
			if (clip != null) StartCoroutine(Play(tagSound));
		});
		return this;
	}

	private IEnumerator Play(TagSound tagSound)
	{
		yield return new WaitForSeconds(tagSound.getDelayStart() / 1000f);
		for (int i = 0; i < Math.Max(1, tagSound.getLoopNum()); i++)
		{
			player.Play();
			yield return new WaitWhile(() => player.isPlaying);
		}
		NextPage next = tagSound.getStopNextPage();
		if (next == null) yield break;
		yield return new WaitForSeconds(next.getDelay() / 1000f);
		TagPlayer.getInstance().setNextPageInfo(new NextPageInfo(next.getPageid(), false));
	}
}
