// `read <scriptfile> [lazy]`: reads a script with DorlebexReader and prints its pages and tags.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class ReadDemo
{
	/// <summary>
	/// PreLoad is false only when the third argument is exactly "lazy". The script is then loaded
	/// and each page is listed with one line per tag.
	/// </summary>
	public static void Run(string[] args)
	{
		if (args.Length < 2)
		{
			Console.WriteLine("usage: read <scriptfile> [lazy]");
			return;
		}
		// The reader asks the learning screen whether to build tags at once; the host creates it.
		new GameObject("ScreenLearn").AddComponent<ScreenLearn>().PreLoad = !(args.Length > 2 && args[2] == "lazy");
		DorlebexReader reader = new DorlebexReader();
		TagDorlebex doc = reader.load(File.ReadAllText(args[1]));
		foreach (TagPage page in doc.getPages())
		{
			Console.WriteLine("[" + page.getName() + "]");
			foreach (Tag tag in page.getTags()) Console.WriteLine("  " + describe(tag));
		}
		// Lines the reader could not parse are printed together after all the pages, not next to
		// where they occur.
		foreach (string line in reader.getErrLines()) Console.WriteLine("unknown line: " + line);
	}

	/// <summary>
	/// Tests the tag against each known kind in turn. Each optional part (id, position, click page,
	/// label, stop page) appears only when its getter returns non-null. A tag of any other kind
	/// prints its runtime type name and id.
	/// </summary>
	static string describe(Tag tag)
	{
		string id = tag.getID() == null ? "" : " id=" + tag.getID();
		if (tag is TagImage)
		{
			TagImage t = (TagImage)tag;
			List<string> paths = new List<string>();
			foreach (ImagePath p in t.getImagePaths()) paths.Add(p.getPath());
			return "IMAGE " + string.Join(" | ", paths) + id + (t.getPosition() == null ? "" : " at " + t.getPosition().getX() + "," + t.getPosition().getY())
				+ (t.getClickPage() == null ? "" : " click->" + t.getClickPage().getPageid()) + (t.getLabel_Text() == null ? "" : " label=" + t.getLabel_Text());
		}
		if (tag is TagText)
		{
			TagText t = (TagText)tag;
			return "TEXT \"" + t.getText() + "\"" + id + (t.getPosition() == null ? "" : " at " + t.getPosition().getX() + "," + t.getPosition().getY()) + " size=" + t.getFont_Size();
		}
		if (tag is TagSound)
		{
			TagSound t = (TagSound)tag;
			return "SOUND " + string.Join(" | ", t.getUrls()) + id + (t.getStopNextPage() == null ? "" : " stop->" + t.getStopNextPage().getPageid());
		}
		if (tag is TagSetVar) return "SETVAR " + ((TagSetVar)tag).getVar() + "=" + ((TagSetVar)tag).getValue();
		if (tag is TagCommand) return "COMMAND " + ((TagCommand)tag).getCommand();
		// The delay is printed as it is stored, with "ms" added.
		if (tag is TagAutoNextPage) return "AUTO_NEXT_PAGE " + ((TagAutoNextPage)tag).getPageid() + " after " + ((TagAutoNextPage)tag).getDelay() + " ms";
		if (tag is TagConfig)
		{
			TagConfig t = (TagConfig)tag;
			AutoPassPage a = t.getAutoPassPage();
			// Example: pass page p2 with condition x=1, auto pile on and delete list {a, b} prints
			// "CONFIG pass->p2 if x=1 pile delete=a,b".
			return "CONFIG" + (a == null ? "" : " pass->" + a.getPageid() + (a.getCondition() == null ? "" : " if " + a.getCondition().getVar() + "=" + a.getCondition().getValue()))
				+ (t.isAutoPile() ? " pile" : "") + (t.getDeleteList().Count > 0 ? " delete=" + string.Join(",", t.getDeleteList()) : "");
		}
		return tag.GetType().Name + id;
	}
}
