using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The learning screen: plays a script page by page. A page clears the previous one unless it
/// piles (then only the ids its DELETE lists go), is passed over to its AUTO_PASS_PAGE when that
/// condition holds, sets its variables, then shows its images, texts and sounds under
/// LearnObjects. The screen moves to the page TagPlayer is asked for (taps, AUTO_NEXT_PAGE after
/// its delay in ms, a sound's stop-next page) on its next frame; "$back" leaves the screen.
/// PreLoad: build every tag while a script is read, rather than when its page is shown.
/// </summary>
public class ScreenLearn : MonoBehaviour
{
	public const string BACK = "$back";

	public bool PreLoad;
	// Parent of the shown objects, in drawing order.
	public GameObject LearnObjects;
	// Translation overlays shown over the page.
	public List<GameObject> TransObjects = new List<GameObject>();

	private TagDorlebex script;
	private TagPage page;
	private int pageSerial;

	public TagPage getPage() { return page; }

	/** Reads the script and opens its first page, with no variables set. */
	public void Play(string text)
	{
		TagPlayer.newInstance();
		script = new DorlebexReader().load(text);
		TagPage first = script.getFirstPage();
		if (first != null) go(new NextPageInfo(first.getName(), false));
	}

	private void Update()
	{
		NextPageInfo next = TagPlayer.getInstance().takeNextPageInfo();
		if (next != null && script != null) go(next);
	}

	private void go(NextPageInfo info)
	{
		string id = info.getPageID();
		while (true)
		{
			if (id == BACK)
			{
				leave();
				return;
			}
			TagPage next = script.getPage(id);
			if (next == null)
			{
				Log.e(GetType().Name, "no page " + id);
				return;
			}
			TagConfig config = next.getConfig();
			AutoPassPage pass = config == null ? null : config.getAutoPassPage();
			if (pass == null || !TagPlayer.getInstance().isOK(pass.getCondition()))
			{
				show(next, info);
				return;
			}
			id = pass.getPageid();
		}
	}

	private void show(TagPage next, NextPageInfo info)
	{
		page = next;
		pageSerial++;
		DateTime start = DateTime.Now;
		TagConfig config = next.getConfig();
		clearTrans();
		if (config == null || !config.isAutoPile() || info.IsClear()) clear(null);
		else clear(config.getDeleteList());

		List<Tag> tags = next.getTags();
		TagImage lastImage = null;
		foreach (Tag tag in tags)
		{
			if (tag is TagSetVar) TagPlayer.getInstance().setVar(((TagSetVar)tag).getVar(), ((TagSetVar)tag).getValue());
			// A sound pairs with the image written just before it when both start together, so
			// that picture and sound appear at once.
			if (tag is TagSound && tag.isValid() && lastImage != null && lastImage.getDelay_Start() == ((TagSound)tag).getDelayStart())
			{
				lastImage.PairSound = (TagSound)tag;
				((TagSound)tag).PairImage = lastImage;
			}
			if (tag is TagSound) ((TagSound)tag).Loaded = false;
			lastImage = tag as TagImage;
		}
		List<TagObject> shown = new List<TagObject>();
		foreach (Tag tag in tags)
		{
			if (tag is TagAutoNextPage) StartCoroutine(autoNext((TagAutoNextPage)tag, pageSerial));
			if (!tag.isValid()) continue;
			TagObject obj = TagObject.makeInstance(tag, next.getName(), start);
			if (obj == null) continue;
			obj.loadResources();
			shown.Add(obj);
		}
		foreach (TagObject obj in shown) obj.onPageOpened(info);
	}

	private IEnumerator autoNext(TagAutoNextPage tag, int serial)
	{
		yield return new WaitForSeconds(tag.getDelay() / 1000f);
		if (serial == pageSerial) TagPlayer.getInstance().setNextPageInfo(new NextPageInfo(tag.getPageid(), false));
	}

	/** Removes the shown objects, all of them or those whose id is listed. */
	private void clear(List<string> ids)
	{
		foreach (TagObject obj in LearnObjects.GetComponentsInChildren<TagObject>(true))
		{
			if (ids != null && (obj.pickID() == null || !ids.Contains(obj.pickID()))) continue;
			obj.release();
			DestroyImmediate(obj.gameObject);
		}
	}

	private void clearTrans()
	{
		foreach (GameObject go in TransObjects) DestroyImmediate(go);
		TransObjects.Clear();
	}

	private void leave()
	{
		clearTrans();
		clear(null);
		page = null;
		gameObject.SetActive(false);
	}
}
