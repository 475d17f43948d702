// `learn [scriptfile]`: plays a script on the learning screen (default: the sample lesson that `lesson` builds), runs
// frames, taps as a learner would (right and wrong quiz answers in turn, a page's next button when it waits for one,
// the close page's OK button) and prints what the screen holds after each step.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class LearnDemo
{
	public static void Run(string[] args)
	{
		string file = args.Length > 1 ? args[1] : Path.GetTempFileName();
		if (args.Length <= 1) LessonDemo.Run(new[] { "lesson", file });
		ScreenLearn screen = makeScreen();
		screen.Play(File.ReadAllText(file));
		int quiz = 0;
		TagPage shown = null;
		for (int step = 0; step < 400 && screen.gameObject.activeSelf; step++)
		{
			if (screen.getPage() != shown)
			{
				shown = screen.getPage();
				print(screen);
			}
			EngineHost.Run(0.5f);
			if (screen.getPage() != shown || !screen.gameObject.activeSelf) continue;
			Toggle answer = quizAnswer(screen, quiz == 0);
			if (answer != null)
			{
				Console.WriteLine("  tap: {0} answer \"{1}\"", quiz == 0 ? "right" : "wrong", answer.GetComponent<TagImageObject>().Label.text);
				answer.isOn = true;
				quiz = 1 - quiz;
			}
			else if (Time.time - pageTime > 6) tapButton(screen);
			if (screen.getPage() != shown) pageTime = Time.time;
		}
		Console.WriteLine(screen.gameObject.activeSelf ? "(stopped)" : "left the screen");
	}

	static float pageTime;

	// The scene's learning screen with its LearnObjects, as the scene would hold them.
	static ScreenLearn makeScreen()
	{
		EngineHost.Reset();
		GameObject go = new GameObject("ScreenLearn");
		ScreenLearn screen = go.AddComponent<ScreenLearn>();
		screen.LearnObjects = new GameObject("LearnObjects");
		screen.LearnObjects.transform.SetParent(go.transform);
		return screen;
	}

	// A quiz choice still open: the right one (its tapped look is quiz_correct) or a wrong one.
	static Toggle quizAnswer(ScreenLearn screen, bool right)
	{
		foreach (TagImageObject obj in screen.LearnObjects.GetComponentsInChildren<TagImageObject>())
		{
			Toggle t = obj.GetComponent<Toggle>();
			if (t == null || !t.enabled || t.isOn || obj.tagImage == null || !obj.tagImage.isValid(1)) continue;
			if (obj.tagImage.getImagePath(1).getPath().Contains("quiz_correct") == right) return t;
		}
		return null;
	}

	// Taps the last button that leads to another page.
	static void tapButton(ScreenLearn screen)
	{
		Button[] buttons = screen.LearnObjects.GetComponentsInChildren<Button>();
		for (int i = buttons.Length - 1; i >= 0; i--)
		{
			TagImageObject obj = buttons[i].GetComponent<TagImageObject>();
			if (obj == null || obj.tagImage == null || obj.tagImage.getClickPage() == null) continue;
			Console.WriteLine("  tap: button {0} -> {1}", obj.Image.sprite == null ? "?" : obj.Image.sprite.name, obj.tagImage.getClickPage().getPageid());
			buttons[i].onClick.Invoke();
			pageTime = Time.time;
			return;
		}
	}

	static void print(ScreenLearn screen)
	{
		if (screen.getPage() == null) return;
		TagPlayer p = TagPlayer.getInstance();
		Console.WriteLine("t={0:F1}s page [{1}]  correct_cnt={2} incorrect_cnt={3} apple={4} inspect={5}", Time.time, screen.getPage().getName(),
			p.getVarInt("correct_cnt", 0), p.getVarInt("incorrect_cnt", 0), p.getVar(AppTagWriterConf.getEntryTestPassVar("apple", 1)), p.getVar(AppTagWriterConf.getEntryTestPassVar("inspect", 1)));
		foreach (TagObject obj in screen.LearnObjects.GetComponentsInChildren<TagObject>())
			Console.WriteLine("  " + describe(obj));
	}

	// Kind, what it shows, where (screen pixels from the top-left) and whether it is shown yet.
	static string describe(TagObject obj)
	{
		string where = string.Format("at ({0:F0},{1:F0})", Util.GetX(obj.transform), Util.GetY(obj.transform));
		if (obj is TagImageObject img)
		{
			bool shown = img.Image.enabled && img.Image.gameObject.activeInHierarchy;
			string label = img.Label != null && img.Label.enabled && img.Label.text != "" ? " label \"" + img.Label.text + "\"" : "";
			// The tapped look, shown while the toggle is on.
			Toggle toggle = img.GetComponent<Toggle>();
			string marker = img.Toggled.gameObject.activeSelf && (toggle == null || toggle.isOn) && img.Toggled.sprite != null ? " mark " + img.Toggled.sprite.name : "";
			string name = img.Image.sprite != null ? img.Image.sprite.name : "(" + Path.GetFileNameWithoutExtension(img.tagImage.getImagePath(0).getPath()) + ")";
			Vector2 size = img.Image.rectTransform.sizeDelta;
			return string.Format("image {0} {1} size {2:F0}x{3:F0}{4}{5}{6}", name, where,
				size.x, size.y, label, marker, shown ? "" : " (hidden)");
		}
		if (obj is TagTextObject txt) return string.Format("text \"{0}\" {1} size {2}{3}", txt.Label.text, where, txt.Label.fontSize, txt.Label.enabled ? "" : " (hidden)");
		AudioSource a = obj.GetComponent<AudioSource>();
		return string.Format("sound {0}{1}", a.clip == null ? "-" : a.clip.name, a.isPlaying ? " (playing)" : "");
	}
}
