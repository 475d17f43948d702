/*
 * Tests a paged slide menu by building the whole screen in code with show, then driving the engine
 * host with time steps, page changes and touches. Each test calls show once; show resets the host
 * and rebuilds the screen, and stores its ScreenMain in main for the OK-button test. The tests
 * check which page is current, where the slides sit, which arrows and view buttons are visible,
 * which addresses are opened, and that OK closes and empties the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SlideMenuTests
{
	private const string GUIDE = "https://www.vocabtool.example/guide.html";

	private const string WORDINPUT = "https://www.vocabtool.example/tools.php/wordinput?course=3";

	/// <summary>
	/// Set by show and replaced on each call; only the OK-button test reads it.
	/// </summary>
	private ScreenMain main;

	/// <summary>
	/// Every part of the screen is built with this helper, so the hierarchy under ScreenMain
	/// mirrors the names given here.
	/// </summary>
	private static GameObject child(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent);
		return go;
	}

	// Builds the screen as its creator does (ScreenMain with the shared OK button, the menu's parts wired, one slide per
	// item under the pager), shows it and lets it settle.
	private SlideMenu show(params MenuItem[] items)
	{
		// The host is reset before any object is built, and the tests read the host's recorded
		// errors and opened addresses afterwards.
		EngineHost.Reset();
		main = new GameObject("ScreenMain").AddComponent<ScreenMain>();
		main.Btn_okgreen = child("Btn_okgreen", main.transform);
		GameObject go = child("SlideMenu", main.transform);
		// The menu object stays inactive until all its parts and slides are wired, and is
		// activated only near the end of show.
		go.SetActive(false);
		SlideMenu menu = go.AddComponent<SlideMenu>();
		menu.pageCtrl = child("Pages", go.transform).AddComponent<PageControl>();
		menu.pageCtrl.content = child("Content", menu.pageCtrl.transform).transform;
		menu.background = child("Background", go.transform).AddComponent<RawebImage>();
		menu.BackButton = child("BackButton", go.transform);
		menu.ButtonLeft = (RectTransform)child("ButtonLeft", go.transform).transform;
		menu.ButtonRight = (RectTransform)child("ButtonRight", go.transform).transform;
		menu.Btn_viewgreen = child("Btn_viewgreen", go.transform);
		menu.Btn_viewgreen2 = child("Btn_viewgreen2", go.transform);
		// Init is called only after all the menu's parts are assigned.
		menu.Init();
		menu.HasCloseButton = true;
		foreach (MenuItem item in items)
		{
			SlideMenuItemObject box = child("Slide", menu.pageCtrl.content).AddComponent<SlideMenuItemObject>();
			box.BG = child("BG", box.transform).AddComponent<RawebImage>();
			box.TitleBG = child("TitleBG", box.transform).AddComponent<Image>();
			box.Title = child("Title", box.transform).AddComponent<Text>();
			box.TextImage = child("TextImage", box.transform).AddComponent<Image>();
			box.YoutubePlay = child("YoutubePlay", box.transform).AddComponent<Button>();
			// Each slide is placed at nextPosition before it receives its item, load data and
			// loaded state.
			menu.add(box, menu.nextPosition());
			box.setMenu(item, showTitle: true);
			box.setLoadData(new LoadData());
			box.loadFromLoadData(0);
		}
		go.SetActive(true);
		EngineHost.Run(0.1f);
		return menu;
	}

	private static MenuItem item(MenuType type, string key, string title)
	{
		// A null key gives an item with no MenuKey, and the image path is built from the title.
		return new MenuItem(type, (key == null) ? null : new MenuKey(key, type), title, null, "menu_images/" + title + ".png", null, title, 1, "");
	}

	/// <summary>
	/// Returns the visibility of both view buttons; the first test shows the first one for URL
	/// items and the second for WEBAPP items.
	/// </summary>
	private static (bool, bool) viewButtons(SlideMenu menu)
	{
		return (menu.Btn_viewgreen.activeSelf, menu.Btn_viewgreen2.activeSelf);
	}

	[Fact]
	public void ViewButtonFollowsTheItemKind()
	{
		SlideMenu menu = show(item(MenuType.URL, GUIDE, "guide"), item(MenuType.WEBAPP, WORDINPUT, "wordinput"),
			item(MenuType.URL, " ", "nokey"), item(MenuType.COURSE, "12", "course"));
		(bool, bool)[] expected = { (true, false), (false, true), (false, false), (false, false) };
		for (int page = 0; page < expected.Length; page++)
		{
			menu.setCurPage(page, 5000f);
			EngineHost.Run(0.5f);
			Assert.Equal(page, menu.pageCtrl.getCurPage());
			Assert.Equal(expected[page], viewButtons(menu));
		}
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ArrowsAndSwipesMovePagesOneScreenWidthApart()
	{
		SlideMenu menu = show(item(MenuType.URL, GUIDE, "guide"), item(MenuType.WEBAPP, WORDINPUT, "wordinput"), item(null, null, "words"));
		Assert.False(menu.ButtonLeft.gameObject.activeSelf);
		Assert.True(menu.ButtonRight.gameObject.activeSelf);
		// Page 1 sits at 640 and page 0 at -640 after one move, so slides are 1280 apart; on page
		// 0 the third slide is at 640 + 2 × 1280 = 3200.
		Assert.Equal(3200f, Util.GetX(menu.getMenu(2).transform), 1);

		// The right arrow's move: arrows, view buttons and other titles hidden while moving, then the new page settled.
		menu.setCurPage(menu.pageCtrl.getCurPage() + 1, 2560f);
		EngineHost.Step(0.1f);
		Assert.True(menu.pageCtrl.Moving);
		Assert.False(menu.ButtonLeft.gameObject.activeSelf || menu.ButtonRight.gameObject.activeSelf);
		Assert.Equal((false, false), viewButtons(menu));
		EngineHost.Run(0.5f);
		Assert.False(menu.pageCtrl.Moving);
		Assert.Equal(1, menu.pageCtrl.getCurPage());
		Assert.Equal(-640f, Util.GetX(menu.getMenu(0).transform), 1);
		Assert.Equal(640f, Util.GetX(menu.getMenu(1).transform), 1);
		Assert.True(menu.ButtonLeft.gameObject.activeSelf && menu.ButtonRight.gameObject.activeSelf);
		Assert.Equal((false, true), viewButtons(menu));
		Assert.True(menu.getMenu(1).Title.gameObject.activeSelf);
		Assert.False(menu.getMenu(0).Title.gameObject.activeSelf);

		// A short swipe springs back; a swipe past half a page turns it, and the last page has no right arrow.
		foreach ((float to, int page) in new[] { (900f, 1), (300f, 2) })
		{
			EngineHost.Touch(1000f, 360f, true);
			EngineHost.Step(0.1f);
			EngineHost.Touch(to, 360f, true);
			EngineHost.Step(0.1f);
			Assert.True(menu.pageCtrl.Moving);
			EngineHost.Touch(to, 360f, false);
			EngineHost.Run(1f);
			Assert.Equal(page, menu.pageCtrl.getCurPage());
		}
		Assert.False(menu.ButtonRight.gameObject.activeSelf);
		// After the swipes, the last slide sits at 640, the same spot page 1 held when it was
		// current.
		Assert.Equal(640f, Util.GetX(menu.getMenu(2).transform), 1);
	}

	[Fact]
	public void ViewButtonOpensTheAddressAndOkGoesBack()
	{
		SlideMenu menu = show(item(MenuType.URL, GUIDE, "guide"), item(MenuType.WEBAPP, WORDINPUT, "wordinput"));
		// When the menu is first shown, the shared OK button is visible and the menu's own back
		// button is not.
		Assert.True(main.Btn_okgreen.activeSelf);
		Assert.False(menu.BackButton.activeSelf);
		menu.PushButton(menu.Btn_viewgreen);
		Assert.Equal(new[] { GUIDE }, EngineHost.OpenedURLs);

		// Mid-move the view button does nothing.
		menu.setCurPage(1, 1000f);
		EngineHost.Step(0.1f);
		menu.PushButton(menu.Btn_viewgreen2);
		Assert.Single(EngineHost.OpenedURLs);
		EngineHost.Run(2f);
		menu.PushButton(menu.Btn_viewgreen2);
		Assert.Equal(new[] { GUIDE, WORDINPUT }, EngineHost.OpenedURLs);
		// The WEBAPP address that was opened is also the one URLStorage returns.
		Assert.Equal(WORDINPUT, URLStorage.getURL());

		// OK hides the menu and the OK button, and removes every slide from both the menu and the
		// pager content.
		menu.PushButton(main.Btn_okgreen);
		EngineHost.Run(0.1f);
		Assert.False(menu.gameObject.activeSelf);
		Assert.False(main.Btn_okgreen.activeSelf);
		Assert.Equal(0, menu.getMenuSize());
		Assert.Equal(0, menu.pageCtrl.content.childCount);
	}
}
