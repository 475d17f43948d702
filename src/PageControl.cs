using UnityEngine;

/// <summary>
/// Horizontal pager over the children of content, in child order. Page i is centred at x = half + i * pageWidth - scroll,
/// where pageWidth is twice the half that Init gets, so pages lie one page width apart; each page is sized
/// pageWidth - gap wide and pageHeight high, leaving gap between neighbours. setCurPage and swipes (a press inside the
/// owner's list-view area, dragged sideways and let go) scroll to a page; Moving holds while the pages are off a page's
/// place, dragged or travelling.
/// </summary>
public class PageControl : MonoBehaviour
{
	public Transform content;

	// Speed of the scroll after a swipe: one page in a quarter second.
	private const float SETTLE_PAGES_PER_SECOND = 4f;

	private Pagable owner;

	private float half;

	private float pageWidth;

	private float pageHeight;

	private float gap;

	private int curPage;

	private float scroll;

	private float speed;

	private bool dragging;

	private float dragStartX;

	private float dragStartScroll;

	public bool Moving
	{
		get
		{
			// A press that has not moved the pages yet (a tap on a button) is no move.
			return scroll != curPage * pageWidth;
		}
	}

	public void Init(Pagable owner, float half, float pageHeight, float gap)
	{
		this.owner = owner;
		this.half = half;
		pageWidth = half * 2f;
		this.pageHeight = pageHeight;
		this.gap = gap;
		curPage = 0;
		scroll = 0f;
		dragging = false;
	}

	public bool hasLeftPage()
	{
		return curPage > 0;
	}

	public bool hasRightPage()
	{
		return curPage < content.childCount - 1;
	}

	public int getCurPage()
	{
		return curPage;
	}

	/// <summary>
	/// Scrolls to the page, kept within the pages there are, at speed units a second, and returns the page it goes to.
	/// </summary>
	public int setCurPage(int page, float speed)
	{
		int num = System.Math.Clamp(page, 0, System.Math.Max(0, content.childCount - 1));
		this.speed = speed;
		if (num != curPage)
		{
			curPage = num;
			owner.onPageChanged(curPage, speed);
		}
		layout();
		return curPage;
	}

	private void Update()
	{
		if (owner == null)
		{
			return;
		}
		Vector3 pos = Input.mousePosition;
		Vector4 area = owner.getListViewArea();
		if (Input.GetMouseButton(0))
		{
			if (!dragging && pos.x >= area.x && pos.x <= area.x + area.z && pos.y >= area.y && pos.y <= area.y + area.w)
			{
				dragging = true;
				dragStartX = pos.x;
				dragStartScroll = scroll;
			}
			if (dragging)
			{
				scroll = System.Math.Clamp(dragStartScroll - (pos.x - dragStartX), 0f, System.Math.Max(0, content.childCount - 1) * pageWidth);
			}
		}
		else if (dragging)
		{
			// Let go: settles on the page nearest to where the swipe left the pages.
			dragging = false;
			setCurPage(Mathf.RoundToInt(scroll / pageWidth), pageWidth * SETTLE_PAGES_PER_SECOND);
		}
		else if (Moving)
		{
			float target = curPage * pageWidth;
			float step = speed * Time.deltaTime;
			scroll = (Mathf.Abs(target - scroll) <= step) ? target : (scroll + System.Math.Sign(target - scroll) * step);
		}
		layout();
	}

	private void layout()
	{
		for (int i = 0; i < content.childCount; i++)
		{
			Transform page = content.GetChild(i);
			Util.SetLocalPosition(page, half + i * pageWidth - scroll, Util.GetY(page));
			if (page is RectTransform rect)
			{
				rect.sizeDelta = new Vector2(pageWidth - gap, pageHeight);
			}
		}
	}
}
