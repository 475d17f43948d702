/*
 * Represents one page of the slide menu. setMenu stores the menu item and sets up the title and
 * video button; loadFromLoadData later loads the background image, title bar and composed text
 * image, at most once per object. The gap properties store an offset and write it straight into a
 * RectTransform's local position, with y negated so that a positive gap moves the element down.
 * The menu calls ShowTitle on each page change to hide the title or replay its slide-in, and
 * neighbours are linked through previous and next.
 */
using Libs;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SlideMenuItemObject : MonoBehaviour
{
	private static string TAG = "controls";

	public RawebImage BG;

	private MenuItem menuItem;

	private bool showTitle;

	private List<string> titleList;

	public Image TitleBG;

	public Text Title;

	private const float title_x0 = 90f;

	private const float title_y0 = 600f;

	private const float title_x1 = 60f;

	private const float title_y1 = 600f;

	private const float title_fontsize = 60f;

	private const float titlebg_xgap = 0f;

	private const float titlebg_height = 140f;

	private float titleBG_ygapValue;

	public Image TextImage;

	private float textImage_xgap_value;

	private float textImage_ygap_value;

	public Button YoutubePlay;

	private SlideMenuItemObject previous;

	private SlideMenuItemObject next;

	private LoadData loadData;

	private bool loadedFromData;

	private static string EFFECT_SHOW = "show";

	/// <summary>
	/// Setting this value moves TitleBG; for example, 290 puts it at local y -290.
	/// </summary>
	private float titleBG_ygap
	{
		get
		{
			return titleBG_ygapValue;
		}
		set
		{
			titleBG_ygapValue = value;
			if (TitleBG != null)
			{
				Vector3 localPosition = TitleBG.rectTransform.localPosition;
				localPosition.y = 0f - titleBG_ygapValue;
				TitleBG.rectTransform.localPosition = localPosition;
			}
		}
	}

	private float textImage_xgap
	{
		get
		{
			return textImage_xgap_value;
		}
		set
		{
			textImage_xgap_value = value;
			if (TextImage != null)
			{
				Vector3 localPosition = TextImage.rectTransform.localPosition;
				localPosition.x = textImage_xgap_value;
				TextImage.rectTransform.localPosition = localPosition;
			}
		}
	}

	/// <summary>
	/// Uses the same negation: a gap of -160 raises TextImage to local y 160.
	/// </summary>
	private float textImage_ygap
	{
		get
		{
			return textImage_ygap_value;
		}
		set
		{
			textImage_ygap_value = value;
			if (TextImage != null)
			{
				Vector3 localPosition = TextImage.rectTransform.localPosition;
				localPosition.y = 0f - textImage_ygap_value;
				TextImage.rectTransform.localPosition = localPosition;
			}
		}
	}

	public MenuItem getMenuItem()
	{
		return menuItem;
	}

	public override string ToString()
	{
		return GetType().Name + "[ menuItem=" + ((menuItem != null) ? menuItem.toString() : "") + ", x=" + Util.GetX(base.transform) + ", y=" + Util.GetY(base.transform) + "]";
	}

	public void setMenu(MenuItem menuItem, bool showTitle)
	{
		if (menuItem == null)
		{
			throw new System.ArgumentException("menuItem is null.");
		}
		this.menuItem = menuItem;
		// The title is shown only when requested and only when it is non-blank after trimming.
		this.showTitle = showTitle && menuItem != null && menuItem.getTitle() != null && !menuItem.getTitle().Trim().Equals("");
		if (this.showTitle)
		{
			if (menuItem.getTitle() != null)
			{
				Title.gameObject.SetActive(true);
				// The title starts at (90, 600) in white and left aligned; ShowTitle repeats this
				// position before animating.
				Util.SetLocalPosition(Title.transform, title_x0, title_y0);
				Title.color = JColor.WHITE;
				Title.fontSize = 60;
				Title.alignment = TextAnchor.MiddleLeft;
				Title.text = menuItem.getTitle();
			}
			else
			{
				Title.gameObject.SetActive(false);
			}
		}
		if (menuItem.haveYoutube())
		{
			YoutubePlay.gameObject.SetActive(true);
			// The play button is shown only for items with a video, and it is placed at (width,
			// height).
			Util.SetLocalPosition(YoutubePlay.transform, Singleton<JContext>.Instance.width(), Singleton<JContext>.Instance.height());
		}
		else
		{
			YoutubePlay.gameObject.SetActive(false);
		}
	}

	public void setPrevious(SlideMenuItemObject previous)
	{
		this.previous = previous;
	}

	public void setNext(SlideMenuItemObject next)
	{
		this.next = next;
	}

	public SlideMenuItemObject getNext()
	{
		return next;
	}

	public bool hasSameImage(SlideMenuItemObject obj)
	{
		// Returns false when either item or this item's image is missing; otherwise it compares
		// the two image values with Equals.
		if (obj != null && obj.menuItem != null && menuItem != null && menuItem.getImage() != null)
		{
			return menuItem.getImage().Equals(obj.menuItem.getImage());
		}
		return false;
	}

	public string getTitle()
	{
		// Returns an empty string when no item is set; otherwise it returns the item's title,
		// which may be null.
		if (menuItem == null)
		{
			return "";
		}
		return menuItem.getTitle();
	}

	public void setTitleBackground(Sprite background)
	{
		if (showTitle)
		{
			TitleBG.gameObject.SetActive(true);
			TitleBG.sprite = background;
			// Makes a full-width bar 140 high; for example, a height of 720 gives a gap of
			// (720-140)/2 = 290.
			TitleBG.rectTransform.sizeDelta = new Vector2(Singleton<JContext>.Instance.width(), titlebg_height);
			titleBG_ygap = (Singleton<JContext>.Instance.height() - titlebg_height) / 2f;
		}
	}

	public void setImageText(string text, string styles, int? version, string imageName)
	{
		SlideStyles slideStyles = new SlideStyles(styles);
		// Only the "<br/>" newline style rewrites "<br>" tags to that form.
		if (slideStyles.getNewLine().Equals("<br/>"))
		{
			text = StringUtils.replaceAll(text, "<br>", slideStyles.getNewLine());
		}
		// Strips everything from the last dot because Resources.Load takes paths without an
		// extension; for example, "a.b.png" becomes "a.b".
		int dotIndex = slideStyles.getTextBg().LastIndexOf('.');
		Sprite background = Resources.Load<Sprite>((dotIndex != -1) ? slideStyles.getTextBg().Substring(0, dotIndex) : slideStyles.getTextBg());
		ImageComposeResult imageComposeResult = ImageComposeUtils.compose(TextImage, version, background, text, slideStyles);
		if (imageComposeResult == null)
		{
			return;
		}
		GameObject file = imageComposeResult.getFile();
		// Proceeds when the result is COMPOSED with a file, or has the default code with a live
		// Unity object.
		if ((imageComposeResult.getResultCode() == ResultCode.COMPOSED && file != null) || (imageComposeResult.getResultCode() == default(ResultCode) && file))
		{
			Util.SetLocalPosition(file.transform, Singleton<JContext>.Instance.width() / 2f, Singleton<JContext>.Instance.height() / 2f);
			// Text that AppComm.isRcmManList accepts is forced to the top with a fixed gap of 120.
			if (AppComm.isRcmManList(text))
			{
				slideStyles.setValign(Valign.TOP);
				textImage_ygap = 120f;
				return;
			}
			if (slideStyles.getValign() == Valign.TOP)
			{
				// Aligns the image's top with the screen top; an image 400 high on a 720 screen
				// gives 200-360 = -160, which is local y 160.
				textImage_ygap = TextImage.rectTransform.sizeDelta.y / 2f - Singleton<JContext>.Instance.height() / 2f;
				return;
			}
			if (slideStyles.getValign() == Valign.BOTTOM)
			{
				// Mirrors the top case for the bottom: 360-200 = 160, minus 141 more when a title
				// bar is shown, which gives 19.
				textImage_ygap = Singleton<JContext>.Instance.height() / 2f - TextImage.rectTransform.sizeDelta.y / 2f;
				if (showTitle)
				{
					textImage_ygap -= 141f;
				}
				return;
			}
			if (slideStyles.getValign() == Valign.MIDDLE)
			{
				if (showTitle)
				{
					// Subtracts from the gap's current value instead of setting it, shifting the
					// image up by 71 to clear the title.
					textImage_ygap -= 71f;
				}
				return;
			}
		}
		else if (imageComposeResult.getResultCode() == ResultCode.ERROR)
		{
			print(imageComposeResult.getMsg());
			Log.e(TAG, imageComposeResult.getMsg());
		}
	}

	public void ShowTitle(bool show)
	{
		if (showTitle)
		{
			if (show)
			{
				if (TitleBG != null)
				{
					TitleBG.gameObject.SetActive(true);
				}
				if (Title != null)
				{
					Title.gameObject.SetActive(true);
					Util.SetLocalPosition(Title.transform, title_x0, title_y0);
					// Resets the title to its start position before each effect, so the slide
					// toward (60, 600) always begins at the same place.
					Singleton<EffectManager>.Instance.AddEffect<MoveEffect>(Title.gameObject).Init(EFFECT_SHOW, title_x1, title_y1, 2f, -0.05f);
				}
			}
			else
			{
				if (TitleBG != null)
				{
					TitleBG.gameObject.SetActive(false);
				}
				if (Title != null)
				{
					Title.gameObject.SetActive(false);
				}
			}
		}
	}

	public void setLoadData(LoadData loadData)
	{
		this.loadData = loadData;
	}

	public bool isLoadedFromData()
	{
		return loadedFromData;
	}

	public bool loadFromLoadData(long delay)
	{
		// Once the object is loaded, later calls return true without redoing any work.
		if (loadedFromData)
		{
			return true;
		}
		// A missing loadData or menu item returns false without marking the object loaded, so a
		// later call can retry.
		if (loadData == null)
		{
			return false;
		}
		if (menuItem == null)
		{
			return false;
		}
		// Marked loaded before the work begins, so even a partial load is not repeated.
		loadedFromData = true;
		if (!string.IsNullOrEmpty(menuItem.getImage()))
		{
			BG.gameObject.SetActive(true);
			BG.SetSprite(menuItem.getImage());
		}
		else
		{
			BG.gameObject.SetActive(false);
		}
		setTitleBackground(loadData.titleBackground);
		// The text image is composed only when both the name and the text are non-blank.
		if (menuItem.getName() != null && !menuItem.getName().Trim().Equals("") && menuItem.getText() != null && !menuItem.getText().Trim().Equals(""))
		{
			setImageText(menuItem.getText(), menuItem.getStyles(), menuItem.getVer(), menuItem.getName() + ".png");
		}
		return true;
	}

	public void startPlayer()
	{
	}

	public void stopPlayer()
	{
	}
}
