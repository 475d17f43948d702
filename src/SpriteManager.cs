using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace com.dalmelin.JSprite
{
	/// <summary>
	/// Sprite sheets ("file.spr,N" paths): which sheet, motion and frame each Image shows. An Image
	/// of a plain sprite keeps its frame number too (a shuttle uses 0 and 1 as its state).
	/// </summary>
	public class SpriteManager
	{
		private class State
		{
			public string sheet;
			public int motion;
			public float frame;
		}

		private readonly Dictionary<Image, State> states = new Dictionary<Image, State>();
		private readonly Dictionary<Sprite, string> sheets = new Dictionary<Sprite, string>();
		private readonly Dictionary<string, int> frameCounts = new Dictionary<string, int>();

		/** The sprite of a path: a plain asset, or the frame of a sheet. */
		public Sprite LoadSprite(string path)
		{
			ImagePath p = new ImagePath(path);
			if (p.getSheet() == null) return Resources.Load<Sprite>(ResManager.withoutExtension(path));
			return frameSprite(p.getSheet(), p.getMotion(), p.getFrame());
		}

		private Sprite frameSprite(string sheet, int motion, int frame)
		{
			Sprite s = Resources.Load<Sprite>(sheet + ".spr," + motion + "," + frame);
			sheets[s] = sheet;
			int count;
			frameCounts.TryGetValue(sheet, out count);
			if (frame >= count) frameCounts[sheet] = frame + 1;
			return s;
		}

		private State state(Image image)
		{
			State s;
			if (!states.TryGetValue(image, out s)) states[image] = s = new State();
			string sheet;
			if (image.sprite != null && sheets.TryGetValue(image.sprite, out sheet)) s.sheet = sheet;
			return s;
		}

		public void SetMotion(Image image, int motion) { state(image).motion = motion; }

		/** Sets the frame; show puts that frame's sprite on a sheet's Image. */
		public void SetFrame(Image image, float frame, bool show)
		{
			State s = state(image);
			s.frame = frame;
			if (show && s.sheet != null) image.sprite = frameSprite(s.sheet, s.motion, (int)frame);
		}

		public float GetFrame(Image image) { return state(image).frame; }

		/** The frame's sprite of the Image's sheet, or null for a plain sprite. */
		public Sprite GetFrameSprite(Image image, int frame)
		{
			State s = state(image);
			return s.sheet == null ? null : frameSprite(s.sheet, s.motion, frame);
		}

		/** How many frames of the Image's sheet the scripts use (1 for a plain sprite). */
		public int GetFrameCount(Image image)
		{
			State s = state(image);
			int count;
			return s.sheet != null && frameCounts.TryGetValue(s.sheet, out count) ? count : 1;
		}
	}
}
