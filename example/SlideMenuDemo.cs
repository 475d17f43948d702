// `slidemenu`: a slide menu of three items (a URL item, a WEBAPP item whose key is the word-input address, a plain item
// with text and styles), built as the screen's creator builds it; the steps tap its buttons, swipe and print what the
// screen holds.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a main screen and its slide menu part by part into the static fields, then runs a fixed
/// script of taps, a swipe and frame runs, printing the state with show after each step.
/// </summary>
public static class SlideMenuDemo
{
	// Arrow moves: two screen widths a second.
	private const float ARROW_SPEED = 2560f;

	/// <summary>
	/// Set by Run and read by show and makeSlide, so Run must assign both before either is used.
	/// </summary>
	private static ScreenMain main;

	private static SlideMenu menu;

	public static void Run(string[] args)
	{
		EngineHost.Reset();
		main = new GameObject("ScreenMain").AddComponent<ScreenMain>();
		GameObject topBar = make("TopBar", main.transform);
		main.Btn_okgreen = make("Btn_okgreen", topBar.transform);
		// The OK button starts hidden so that show reveals whether any later step turns it on.
		main.Btn_okgreen.SetActive(false);

		GameObject menuObject = make("SlideMenu", main.transform);
		// The menu stays inactive until all its parts and slides are set up. It is turned on just
		// before the first frames run.
		menuObject.SetActive(false);
		menu = menuObject.AddComponent<SlideMenu>();
		menu.background = make("Background", menuObject.transform).AddComponent<RawebImage>();
		menu.pageCtrl = make("Pages", menuObject.transform).AddComponent<PageControl>();
		menu.pageCtrl.content = make("Content", menu.pageCtrl.transform).transform;
		menu.BackButton = make("BackButton", menuObject.transform);
		menu.ButtonLeft = (RectTransform)make("ButtonLeft", menuObject.transform).transform;
		menu.ButtonRight = (RectTransform)make("ButtonRight", menuObject.transform).transform;
		menu.Btn_viewgreen = make("Btn_viewgreen", menuObject.transform);
		menu.Btn_viewgreen2 = make("Btn_viewgreen2", menuObject.transform);
		// Init runs after every part field above is assigned, and before the close button flag and
		// the background are set.
		menu.Init();
		menu.HasCloseButton = true;
		menu.setBackground("menu_images/slidemenu_bg.png");

		// The MenuKey of the URL and WEBAPP items repeats the item's type. The third item has no
		// type or key, and it carries text with both <br> and <br/> breaks plus a style string.
		MenuItem[] items = {
			new MenuItem(MenuType.URL, new MenuKey("https://www.vocabtool.example/guide.html", MenuType.URL), "Study guide", null,
				"menu_images/guide.png", null, "guide", 1, ""),
			new MenuItem(MenuType.WEBAPP, new MenuKey("https://www.vocabtool.example/tools.php/wordinput?course=3", MenuType.WEBAPP),
				"Add your words", null, "menu_images/wordinput.png", null, "wordinput", 1, ""),
			new MenuItem(null, null, "Today's words", "apple<br>banana<br/>cherry", "menu_images/words.png", null, "todays_words", 2,
				"newline: <br/>; textbg: images/note_bg.png; valign: BOTTOM"),
		};
		// One LoadData, holding a title background sprite from Resources, is shared by all three
		// slides.
		LoadData loadData = new LoadData { titleBackground = Resources.Load<Sprite>("images/slide_title_bg") };
		foreach (MenuItem item in items)
		{
			// Each slide is created under the pager content and added at menu.nextPosition(). It
			// is then given its item and the load data, and loaded with index 0.
			SlideMenuItemObject box = makeSlide(item.getName());
			menu.add(box, menu.nextPosition());
			box.setMenu(item, showTitle: true);
			box.setLoadData(loadData);
			box.loadFromLoadData(0);
		}
		foreach (GameObject pushed in new[] { main.Btn_okgreen, menu.Btn_viewgreen, menu.Btn_viewgreen2 })
		{
			// A foreach variable is fresh on each iteration, so each listener passes its own
			// button to PushButton.
			pushed.AddComponent<Button>().onClick.AddListener(() => menu.PushButton(pushed));
		}
		menu.BackButton.AddComponent<Button>().onClick.AddListener(main.goBack);
		// Each arrow asks for the pager's current page plus or minus one at ARROW_SPEED.
		menu.ButtonLeft.gameObject.AddComponent<Button>().onClick.AddListener(() => menu.setCurPage(menu.pageCtrl.getCurPage() - 1, ARROW_SPEED));
		menu.ButtonRight.gameObject.AddComponent<Button>().onClick.AddListener(() => menu.setCurPage(menu.pageCtrl.getCurPage() + 1, ARROW_SPEED));

		menuObject.SetActive(true);
		EngineHost.Run(0.5f);
		show("menu shown");
		tap(menu.ButtonRight.gameObject);
		// A single 0.1 s step prints the state while the page change may still be under way. The 1
		// s run after it lets the change finish.
		EngineHost.Step(0.1f);
		show("right arrow tapped, 0.1 s later");
		EngineHost.Run(1f);
		show("1 s later");
		tap(menu.Btn_viewgreen2);
		// The second view button's effect is checked through the URLs EngineHost recorded as
		// opened and through the URL URLStorage holds.
		Console.WriteLine("   opened: " + string.Join(", ", EngineHost.OpenedURLs) + " (URLStorage: " + URLStorage.getURL() + ")");
		// The finger goes down at x 1000 and moves to x 200 (800 px left) over two 0.1 s steps.
		// The release comes only after the state is printed.
		EngineHost.Touch(1000f, 360f, true);
		EngineHost.Step(0.1f);
		EngineHost.Touch(200f, 360f, true);
		EngineHost.Step(0.1f);
		show("swiping left from x 1000 to 200");
		EngineHost.Touch(200f, 360f, false);
		EngineHost.Run(1f);
		show("let go, 1 s later");
		tap(main.Btn_okgreen);
		EngineHost.Run(0.1f);
		show("OK tapped");
	}

	/// <summary>
	/// Every part and slide is parented this way, so the demo's objects form one tree under the
	/// main screen.
	/// </summary>
	private static GameObject make(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent);
		return go;
	}

	// One slide as its prefab holds it: background, title bar and title, text image and video button.
	private static SlideMenuItemObject makeSlide(string name)
	{
		SlideMenuItemObject box = make("Slide_" + name, menu.pageCtrl.content).AddComponent<SlideMenuItemObject>();
		box.BG = make("BG", box.transform).AddComponent<RawebImage>();
		box.TitleBG = make("TitleBG", box.transform).AddComponent<Image>();
		box.Title = make("Title", box.transform).AddComponent<Text>();
		box.TextImage = make("TextImage", box.transform).AddComponent<Image>();
		box.YoutubePlay = make("YoutubePlay", box.transform).AddComponent<Button>();
		// The title bar, title and text image start inactive. show prints them only if loading the
		// slide has made them active.
		foreach (Component part in new Component[] { box.TitleBG, box.Title, box.TextImage })
		{
			part.gameObject.SetActive(false);
		}
		return box;
	}

	private static void tap(GameObject button)
	{
		Console.WriteLine("-> tap " + button.name);
		button.GetComponent<Button>().onClick.Invoke();
	}

	private static string shown(GameObject go)
	{
		return go.activeSelf ? "shown" : "hidden";
	}

	/// <summary>
	/// Formats with at most one decimal and a culture-independent point, so 12.04 prints "12" and
	/// 1280 prints "1280".
	/// </summary>
	private static string n(float f)
	{
		return f.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Prints the page as 1-based (getCurPage() + 1). It also prints both the menu's slide count
	/// and the child count under the pager content, so the two can be compared.
	/// </summary>
	private static void show(string step)
	{
		Console.WriteLine("== " + step);
		PageControl pager = menu.pageCtrl;
		Console.WriteLine("   menu " + shown(menu.gameObject) + ", background " + menu.background.sprite?.name + ", " + menu.getMenuSize() + " slides ("
			+ pager.content.childCount + " under the pager), page " + (pager.getCurPage() + 1) + (pager.Moving ? ", moving" : ", settled"));
		Console.WriteLine("   arrows: left " + shown(menu.ButtonLeft.gameObject) + ", right " + shown(menu.ButtonRight.gameObject) + "; view button "
			+ shown(menu.Btn_viewgreen) + ", second view button " + shown(menu.Btn_viewgreen2) + "; OK " + shown(main.Btn_okgreen) + ", back "
			+ shown(menu.BackButton));
		for (int i = 0; i < menu.getMenuSize(); i++)
		{
			SlideMenuItemObject slide = menu.getMenu(i);
			string line = "   slide " + (i + 1) + " at x " + n(Util.GetX(slide.transform)) + ": image " + slide.BG.sprite?.name;
			if (slide.Title.gameObject.activeSelf)
			{
				line += ", title \"" + slide.Title.text + "\" at x " + n(Util.GetX(slide.Title.transform)) + " on " + slide.TitleBG.sprite?.name;
			}
			if (slide.TextImage.gameObject.activeSelf)
			{
				// Expects a child named Text under the text image. Line breaks print as " / " so
				// each slide stays on one line.
				Text text = slide.TextImage.transform.Find("Text").GetComponent<Text>();
				Vector2 size = slide.TextImage.rectTransform.sizeDelta;
				line += ", text \"" + text.text.Replace("\n", " / ") + "\" (" + text.fontSize + " pt) composed on " + slide.TextImage.sprite?.name
					+ ", " + n(size.x) + "x" + n(size.y) + " at y " + n(Util.GetY(slide.TextImage.transform));
			}
			Console.WriteLine(line);
		}
	}
}
