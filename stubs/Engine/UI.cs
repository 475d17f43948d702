// Stand-in for UnityEngine.UI and UnityEngine.Events: the graphics, selectables and events that src/ uses. No
// rendering: a graphic keeps its colour, sprite or text and an alpha that CrossFadeAlpha moves over EngineHost frames.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	// Listeners run in the order they were added.
	public class UnityEvent
	{
		private readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
	}

	public class UnityEvent<T0>
	{
		private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class CanvasRenderer
	{
		internal float alpha = 1;
		public float GetAlpha() { return alpha; }
		public void SetAlpha(float value) { alpha = value; }
	}

	public abstract class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		public readonly CanvasRenderer canvasRenderer = new CanvasRenderer();
		private float fadeFrom, fadeTo, fadeDuration, fadeTime;

		public RectTransform rectTransform { get { return (RectTransform)transform; } }

		// Moves the renderer's alpha (not color) to alpha over duration seconds of EngineHost frames.
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			fadeFrom = canvasRenderer.alpha; fadeTo = alpha; fadeDuration = duration; fadeTime = 0;
			EngineHost.fading.Remove(this);
			if (duration <= 0) canvasRenderer.alpha = alpha;
			else EngineHost.fading.Add(this);
		}

		internal void fadeStep(float deltaTime)
		{
			fadeTime += deltaTime;
			float t = System.Math.Min(1f, fadeTime / fadeDuration);
			canvasRenderer.alpha = fadeFrom + (fadeTo - fadeFrom) * t;
			if (t >= 1) EngineHost.fading.Remove(this);
		}
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled }
		public Sprite sprite;
		public Type type;

		// The size the sprite has.
		public void SetNativeSize()
		{
			if (sprite != null) rectTransform.sizeDelta = new Vector2(sprite.width, sprite.height);
		}
	}

	public class Text : MaskableGraphic
	{
		public Font font;
		public int fontSize = 14;
		public FontStyle fontStyle;
		public string text = "";
		public TextAnchor alignment;
		public bool resizeTextForBestFit;
		public int resizeTextMaxSize = 40;
	}

	public struct SpriteState
	{
		public Sprite pressedSprite { get; set; }
	}

	public class Selectable : MonoBehaviour
	{
		public enum Transition { None, SpriteSwap }
		public Graphic targetGraphic;
		public Transition transition;
		public SpriteState spriteState;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		public enum ToggleTransition { None }
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleTransition toggleTransition;
		public Graphic graphic;
		public ToggleEvent onValueChanged { get; } = new ToggleEvent();
		private bool on = true;

		// Setting a new value shows or hides the graphic and calls the listeners added so far.
		public bool isOn
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (graphic != null) graphic.canvasRenderer.SetAlpha(value ? 1 : 0);
				onValueChanged.Invoke(value);
			}
		}
	}

	public class ContentSizeFitter : MonoBehaviour
	{
		public enum FitMode { Unconstrained }
		public FitMode horizontalFit;
	}
}
