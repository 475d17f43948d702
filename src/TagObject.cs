using System;
using System.Collections.Generic;
using Libs;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What a script tag shows on the learning screen. Tag coordinates run 0..1000 on both axes and
/// map onto the 1280x720 screen; makeInstance builds the object of a tag under the screen's
/// LearnObjects.
/// </summary>
public abstract class TagObject : MonoBehaviour
{
	public const string TAG = "TagObject";
	// How far a FLOATING object floats in from, and how long it takes.
	private const float FLOAT_DISTANCE = 320f, FLOAT_SECONDS = 1f;

	public Text Label;
	protected object lockObject = new object();

	public abstract Tag getTag();

	public virtual void stopPlayer()
	{
		foreach (AudioSource source in GetComponents<AudioSource>()) source.Stop();
	}

	public virtual void loadResources() { }

	/** Stops sound and effects; nothing calls back into the object afterwards. */
	public virtual void release()
	{
		stopPlayer();
		foreach (JEffect effect in Singleton<EffectManager>.Instance.GetEffectList(gameObject)) effect.remove();
		StopAllCoroutines();
	}

	public virtual List<Effect> pickEffectList() { return null; }

	public virtual bool isFloating() { return hasEffect(EffectType.FLOATING); }

	public virtual string pickID() { return getTag() == null ? null : getTag().getID(); }

	public virtual string pickBindID() { return getTag() == null ? null : getTag().getBindID(); }

	public virtual int pickLayer()
	{
		Layer layer = getTag() == null ? null : getTag().getLayer();
		return layer == null || layer.getLayerNum() == null ? 0 : layer.getLayerNum().Value;
	}

	public bool hasEffect(EffectType type)
	{
		List<Effect> list = pickEffectList();
		if (list != null) foreach (Effect e in list) if (e != null && e.equals(type)) return true;
		return false;
	}

	public float getRealx(int x) { return x * Singleton<JContext>.Instance.width() / 1000f; }

	public float getRealy(int y) { return y * Singleton<JContext>.Instance.height() / 1000f; }

	public int getRealFontSize(int size) { return (int)getRealy(size); }

	public float getRealBorder(int border) { return getRealy(border); }

	/** Places the label at (x, y) from the object's centre and styles it; no text hides it. */
	public void setLabelFont(float x, float y, Color color, int size, string text, Halign align)
	{
		if (Label == null) return;
		Label.rectTransform.localPosition = new Vector3(x, y, 0);
		Label.font = Resources.Load<Font>(AppTagWriterConf.FONT_NAME);
		Label.color = color;
		Label.fontSize = size;
		Label.text = text ?? "";
		Label.enabled = text != null;
		Label.alignment = align == Halign.LEFT ? TextAnchor.MiddleLeft : align == Halign.RIGHT ? TextAnchor.MiddleRight : TextAnchor.MiddleCenter;
	}

	/** Called when the page the object belongs to opens. */
	public void onPageOpened(NextPageInfo nextPageInfo) { Floating(nextPageInfo); }

	/// <summary>
	/// A FLOATING object floats in to its place when its page opens: from the right on a page
	/// reached forwards, from the left when isNext is set (BUTTON_LEFT: going back).
	/// </summary>
	protected virtual void Floating(NextPageInfo nextPageInfo)
	{
		if (!isFloating()) return;
		float x = Util.GetX(transform), y = Util.GetY(transform);
		Util.SetLocalPosition(transform, x + (nextPageInfo != null && nextPageInfo.IsNext() ? -FLOAT_DISTANCE : FLOAT_DISTANCE), y);
		Singleton<EffectManager>.Instance.AddEffect<MoveEffect>(gameObject).Init("floating", x, y, FLOAT_SECONDS, 0);
	}

	/** Runs the same move on the objects bound to this one (their bind id is this object's id). */
	public void triggerToBindList(JEffect effect)
	{
		ScreenLearn screen = Screenton<ScreenLearn>.Instance;
		if (screen == null || pickID() == null || !(effect is MoveEffect)) return;
		foreach (TagObject obj in screen.LearnObjects.GetComponentsInChildren<TagObject>())
		{
			if (obj != this && pickID().Equals(obj.pickBindID())) ((MoveEffect)effect).copyTo(obj.gameObject);
		}
	}

	/// <summary>
	/// Builds the object of an image, text or sound tag under the learning screen's LearnObjects,
	/// in front of the objects of lower layers, and starts it. Other tags give null.
	/// </summary>
	public static TagObject makeInstance(Tag tag, string pageName, DateTime start)
	{
		if (!(tag is TagImage || tag is TagText || tag is TagSound)) return null;
		GameObject go = new GameObject(tag.GetType().Name);
		ScreenLearn screen = Screenton<ScreenLearn>.Instance;
		if (screen != null) go.transform.SetParent(screen.LearnObjects.transform, false);
		TagObject obj;
		if (tag is TagImage)
		{
			// The border behind the image, the image, the toggled look over it and the label on top.
			TagImageObject image = go.AddComponent<TagImageObject>();
			image.White = Util.MakeComponent<Image>("White", go.transform);
			image.White.gameObject.SetActive(false);
			image.Image = Util.MakeComponent<Image>("Image", go.transform);
			image.Toggled = Util.MakeComponent<Image>("Toggled", go.transform);
			image.Toggled.gameObject.SetActive(false);
			image.Label = Util.MakeComponent<Text>("Label", go.transform);
			obj = image;
		}
		else if (tag is TagText)
		{
			obj = go.AddComponent<TagTextObject>();
			obj.Label = go.AddComponent<Text>();
		}
		else
		{
			go.AddComponent<AudioSource>();
			obj = go.AddComponent<TagSoundObject>();
		}
		if (screen != null)
		{
			int layer = tag.getLayer() == null ? 0 : tag.getLayer().getLayerNum() ?? 0;
			foreach (TagObject other in screen.LearnObjects.GetComponentsInChildren<TagObject>(true))
			{
				if (other != obj && other.pickLayer() > layer) other.transform.SetAsLastSibling();
			}
		}
		if (tag is TagImage) ((TagImageObject)obj).Init((TagImage)tag, pageName, start);
		else if (tag is TagText) ((TagTextObject)obj).Init((TagText)tag, pageName, start);
		else ((TagSoundObject)obj).Init((TagSound)tag, pageName, start);
		return obj;
	}
}
