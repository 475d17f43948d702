using UnityEngine;

/// <summary>
/// The owner of a PageControl: it gives the area in which swipes count and hears of page changes.
/// </summary>
public interface Pagable
{
	/// <summary>
	/// The swipe area as (x, y, width, height) in screen units.
	/// </summary>
	Vector4 getListViewArea();

	void onPageChanged(int curPage, float speed);
}
