/*
 * Drives a horizontally paged slide menu: items are appended in order to a static list, chained to
 * their neighbours, and placed one screen width apart through nextPosition. Once enabled,
 * coroutines wait for page content and then alternate between a page-at-rest state and a
 * page-moving state. At rest, the arrows, the current title and at most one link button are shown;
 * while moving, they are hidden. PushButton sends the OK button to goBack and the link buttons to
 * a web view or web app for the current item. Disabling stops the coroutines, destroys all items
 * and resets paging.
 */
using Libs;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SlideMenu : MonoBehaviour, Pagable, JEffectListener
{
	/// <summary>
	/// Static, so every SlideMenu instance shares and clears the same items; index i is the item
	/// for page i of pageCtrl.
	/// </summary>
	public static List<SlideMenuItemObject> list = new List<SlideMenuItemObject>();

	private ushort activatedCount;

	private object lockObject = new object();

	public GameObject BackButton;

	public PageControl pageCtrl;

	[SerializeField]
	public RectTransform ButtonLeft;

	[SerializeField]
	public RectTransform ButtonRight;

	public RawebImage background;

	public GameObject Btn_viewgreen;

	public GameObject Btn_viewgreen2;

	private bool supportSameImageScroll = true;

	private bool haveToCallFirstMenu = true;

	/// <summary>
	/// Fixed 1280x720 area returned by getListViewArea, whatever the actual screen size.
	/// </summary>
	private static Vector4 SCROLL_EVENT_AREA_FULL = new Vector4(0f, 0f, 1280f, 720f);

	private const float SPEED_MINIMUM = 40f;

	private static string TAG = "controls";

	private const string MOVE_EFFECT_NAME = "slide_move";

	public static bool USE_BUTTON_FUNCTIONS = true;

	private static int ygap;

	private static int xstart;

	private static int ystart;

	private static int WIDTH;

	private int pageIdx;

	private string title;

	private JGameObject scrollCover;

	private bool hasCloseButton;

	public Vector4 getListViewArea()
	{
		return SCROLL_EVENT_AREA_FULL;
	}

	public void setBackground(string path)
	{
		if (path == null)
		{
			background.enabled = false;
			return;
		}
		background.enabled = true;
		background.SetSprite(path);
	}

	private void OnEnable()
	{
		StartCoroutine(WaitInit());
	}

	private System.Collections.IEnumerator WaitInit()
	{
		// Waits until pageCtrl holds at least one child, so the buttons are not set up for an
		// empty menu.
		yield return new WaitUntil(() => pageCtrl.content.childCount > 0);

		// Exactly one of the back button and the screen's OK button is shown, chosen by
		// HasCloseButton as it reads at this moment.
		BackButton.SetActive(!hasCloseButton);
		Screenton<ScreenMain>.Instance.Btn_okgreen.SetActive(hasCloseButton);
		// Enters whichever half of the move/stop cycle matches the current state; the two
		// coroutines keep starting each other until OnDisable stops them.
		if (pageCtrl.Moving)
		{
			StartCoroutine(WaitPageStop());
		}
		else
		{
			StartCoroutine(WaitPageMove());
		}
	}

	private void SetViewGreen()
	{
		// 0 hides both link buttons, 1 shows Btn_viewgreen and 2 shows Btn_viewgreen2, so at most
		// one is visible.
		int linkButton = 0;
		if (Btn_viewgreen == null)
		{
			Btn_viewgreen = base.transform.Find("Btn_viewgreen").gameObject;
			if (Btn_viewgreen == null)
			{
				Debug.Log("Btn_viewgreen is null.");
			}
		}
		if (Btn_viewgreen2 == null)
		{
			Btn_viewgreen2 = base.transform.Find("Btn_viewgreen2").gameObject;
			if (Btn_viewgreen2 == null)
			{
				Debug.Log("Btn_viewgreen2 is null.");
			}
		}
		if (getCurrentMenu() != null)
		{
			MenuItem menuItem = getCurrentMenu().getMenuItem();
			// Only URL or WEBAPP items with a valid key string get a link button.
			if (menuItem != null && (menuItem.getMenuType() == MenuType.WEBAPP || menuItem.getMenuType() == MenuType.URL) && StringUtils.isValid(menuItem.getMenuKeyString()))
			{
				linkButton = 1;
			}
			if (menuItem != null && menuItem.getMenuKey() != null)
			{
				Debug.Log("menuItem.getMenuKey()=" + menuItem.getMenuKey().getValue());
			}
			// Among those, keys that start with one specific URL prefix switch to the second
			// button instead.
			if (linkButton == 1 && menuItem.getMenuKey() != null && menuItem.getMenuKey().getValue().StartsWith("https://www.vocabtool.example/tools.php/wordinput"))
			{
				linkButton = 2;
			}
		}
		if (linkButton == 1)
		{
			Btn_viewgreen.SetActive(true);
		}
		else
		{
			Btn_viewgreen.SetActive(false);
		}
		if (linkButton == 2)
		{
			Btn_viewgreen2.SetActive(true);
		}
		else
		{
			Btn_viewgreen2.SetActive(false);
		}
	}

	private System.Collections.IEnumerator WaitPageMove()
	{
		// Runs while the page is at rest: arrows appear only where a neighbouring page exists, and
		// a title only on the current page.
		ButtonLeft.gameObject.SetActive(pageCtrl.hasLeftPage());
		ButtonRight.gameObject.SetActive(pageCtrl.hasRightPage());
		for (int i = 0; i < getMenuSize(); i++)
		{
			SlideMenuItemObject obj = getMenu(i);
			if (!(obj == null))
			{
				if (i == pageCtrl.getCurPage())
				{
					obj.ShowTitle(true);
				}
				else
				{
					obj.ShowTitle(false);
				}
			}
		}
		SetViewGreen();
		yield return new WaitUntil(() => pageCtrl.Moving);

		StartCoroutine(WaitPageStop());
	}

	private System.Collections.IEnumerator WaitPageStop()
	{
		// Hides the arrows and link buttons for the whole move, so they cannot be pressed
		// mid-scroll.
		ButtonLeft.gameObject.SetActive(false);
		ButtonRight.gameObject.SetActive(false);
		Btn_viewgreen.SetActive(false);
		Btn_viewgreen2.SetActive(false);
		yield return new WaitWhile(() => pageCtrl.Moving);

		StartCoroutine(WaitPageMove());
	}

	private void OnDisable()
	{
		// Stopping the coroutines first ends the move/stop cycle before the items it reads are
		// destroyed.
		StopAllCoroutines();
		clear();
		Screenton<ScreenMain>.Instance.Btn_okgreen.SetActive(false);
		Btn_viewgreen.SetActive(false);
		Btn_viewgreen2.SetActive(false);
		BackButton.SetActive(false);
		// Memory cleanup runs on every disable except the first; as a ushort the counter wraps
		// from 65535 to 0, after which the next disable skips cleanup again.
		ushort previousCount = activatedCount;
		activatedCount = (ushort)(previousCount + 1);
		if (previousCount > 0)
		{
			Util.CleanMemory();
		}
	}

	public void Init()
	{
		// Must run before nextPosition, because it sets the static WIDTH used for page spacing.
		pageCtrl.Init(this, Singleton<JContext>.Instance.width() / 2f, Singleton<JContext>.Instance.height() * 0.97f, Singleton<JContext>.Instance.width() * 0.025f);
		WIDTH = (int)Singleton<JContext>.Instance.width();
		xstart = 755;
		ygap = 90;
		ystart = 193;
		float centerY = (int)(Singleton<JContext>.Instance.height() / 2f);
		// Arrows sit 50 units in from each edge at mid height; for example, a 1280x720 screen and
		// 100-wide buttons give x 100 and 1180, with y 360.
		Util.SetLocalPosition(ButtonLeft.transform, ButtonLeft.sizeDelta.x / 2f + 50f, centerY);
		Util.SetLocalPosition(ButtonRight.transform, Singleton<JContext>.Instance.width() - ButtonRight.sizeDelta.x / 2f - 50f, centerY);
		ButtonLeft.gameObject.SetActive(false);
		ButtonRight.gameObject.SetActive(false);
	}

	public void add(SlideMenuItemObject box, JPointEx point)
	{
		lock (lockObject)
		{
			if (box == null)
			{
				throw new ArgumentException("SlideMenuItemObject is null.");
			}
			if (point == null)
			{
				throw new ArgumentException("point is null.");
			}
			list.Add(box);
			// Links the new item to the previous last item, which forms a doubly linked chain in
			// insertion order.
			if (list.Count > 1)
			{
				SlideMenuItemObject previousLast = list[list.Count - 2];
				previousLast.setNext(box);
				box.setPrevious(previousLast);
			}
		}
	}

	public void clear()
	{
		lock (lockObject)
		{
			// Resetting pageIdx makes the next nextPosition call start again at page 0.
			pageIdx = 0;
			haveToCallFirstMenu = true;
			foreach (SlideMenuItemObject item in list)
			{
				if (item != null)
				{
					UnityEngine.Object.Destroy(item.gameObject);
				}
			}
			list.Clear();
		}
	}

	public int getMenuSize()
	{
		return list.Count;
	}

	public SlideMenuItemObject getMenu(int idx)
	{
		// Out-of-range indices, including any index on an empty list, return null instead of
		// throwing.
		if (idx >= getMenuSize() || idx < 0)
		{
			return null;
		}
		return list[idx];
	}

	public SlideMenuItemObject getCurrentMenu()
	{
		return getMenu(pageCtrl.getCurPage());
	}

	public JPointEx nextPosition()
	{
		// Post-increment: the first call after clear returns page 0 and the next returns page 1.
		return getPosition(pageIdx++);
	}

	private JPointEx getPosition(int pageIdx)
	{
		return new JPointEx(getSlideX(pageIdx), getSlideY(pageIdx), pageIdx);
	}

	private float getSlideX(int pageIdx)
	{
		// Pages are laid out one WIDTH apart from the screen centre; for example, WIDTH 1280 and
		// page 2 give 2*1280+640 = 3200.
		return pageIdx * WIDTH + Singleton<JContext>.Instance.width() / 2f;
	}

	private float getSlideY(int pageIdx)
	{
		return Singleton<JContext>.Instance.height() / 2f;
	}

	public void drawSprite()
	{
		Util.DrawObject(background, true);
		if (getCurrentMenu() == null)
		{
			return;
		}
		int index;
		if (getMenuSize() > 0)
		{
			lock (list)
			{
				for (index = list.Count - 1; index >= 0; index--)
				{
					getMenu(index);
				}
			}
		}
		if (getMenuSize() <= 0)
		{
			return;
		}
		lock (list)
		{
			for (index = list.Count - 1; index >= 0; index--)
			{
				getMenu(index);
			}
		}
	}

	public void onPageChanged(int curPage, float speed)
	{
	}

	public int setCurPage(int curPage, float speed)
	{
		return pageCtrl.setCurPage(curPage, speed);
	}

	public void stopAll()
	{
		// Uses getMenu's result directly, so every slot must hold a live item.
		for (int i = 0; i < getMenuSize(); i++)
		{
			getMenu(i).stopPlayer();
		}
	}

	public bool onEffectStop(JEffect effect, string command)
	{
		if (effect.getName().Equals(MOVE_EFFECT_NAME))
		{
			for (int i = 0; i < getMenuSize(); i++)
			{
				_ = getMenu(i) == null;
			}
		}
		return false;
	}

	public void PushButton(GameObject pushObject)
	{
		Log.d(TAG, GetType().Name + ".pushButton()");
		// For the OK button, goBack runs with noRefreshStatus set, and the flag is cleared right
		// after.
		if (Util.CheckEqualObject(Screenton<ScreenMain>.Instance.Btn_okgreen, pushObject))
		{
			Screenton<ScreenMain>.Instance.noRefreshStatus = true;
			Screenton<ScreenMain>.Instance.goBack();
			Screenton<ScreenMain>.Instance.noRefreshStatus = false;
		}
		SlideMenuItemObject currentMenu = getCurrentMenu();
		// The link buttons act only while the page is at rest and the current item has a valid key
		// string; both buttons trigger the same action.
		if (!(currentMenu == null) && !pageCtrl.Moving && currentMenu.getMenuItem() != null && StringUtils.isValid(currentMenu.getMenuItem().getMenuKeyString()) && (Util.CheckEqualObject(Btn_viewgreen, pushObject) || Util.CheckEqualObject(Btn_viewgreen2, pushObject)))
		{
			// The item's type chooses between web view and web app, and other types do nothing;
			// each path plays sound 1 and calls EasyTrackerUtils.send with the menu title and the
			// item title.
			if (currentMenu.getMenuItem().getMenuType() == MenuType.URL)
			{
				Scenegleton<ResManager>.Instance.PlaySound(1);
				Screenton<ScreenMain>.Instance.gotoWebview(currentMenu.getMenuItem().getMenuKeyString());
				EasyTrackerUtils.send(title, currentMenu.getMenuItem().getTitle());
			}
			else if (currentMenu.getMenuItem().getMenuType() == MenuType.WEBAPP)
			{
				Scenegleton<ResManager>.Instance.PlaySound(1);
				Screenton<ScreenMain>.Instance.gotoWebapp(currentMenu.getMenuItem().getMenuKeyString());
				EasyTrackerUtils.send(title, currentMenu.getMenuItem().getTitle());
			}
		}
	}

	/// <summary>
	/// Read by WaitInit after the content appears, so it must be set before the menu is enabled.
	/// </summary>
	public bool HasCloseButton
	{
		get
		{
			return hasCloseButton;
		}
		set
		{
			hasCloseButton = value;
		}
	}
}
