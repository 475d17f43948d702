using System.Collections.Generic;
using System.Xml;
using DorlebexVoca.Manager;
using UnityEngine;

/// <summary>
/// Main screen.
/// </summary>
public class ScreenMain : MonoBehaviour
{
	// The shared OK button, shown by a panel that closes with OK.
	public GameObject Btn_okgreen;

	// Set by a caller while it goes back without a status refresh.
	public bool noRefreshStatus;

	/// <summary>Goes back from the panel on top: hides the last active child of this screen.</summary>
	public void goBack()
	{
		for (int i = transform.childCount - 1; i >= 0; i--) {
			GameObject panel = transform.GetChild(i).gameObject;
			if (panel.activeSelf) {
				panel.SetActive(false);
				return;
			}
		}
	}

	/// <summary>Opens the address in the web view: it is kept in URLStorage and handed to the device.</summary>
	public void gotoWebview(string url)
	{
		URLStorage.setURL(url);
		Application.OpenURL(url);
	}

	/// <summary>Opens the web app whose address is the key, as the web view does.</summary>
	public void gotoWebapp(string key)
	{
		gotoWebview(key);
	}

	public List<string> Coupons = new List<string>();

	/// <summary>Lists the login reply's coupons as "name (end date)".</summary>
	public void CouponList(UserHeader login)
	{
		Coupons.Clear();
		if (login.CouponNodeList == null) return;
		foreach (XmlNode node in login.CouponNodeList) {
			XmlNode coupon = login.GetSubNode(node, "coupon");
			Coupons.Add(login.GetStringValue(coupon, "cpn_name") + " (" + login.GetStringValue(coupon, "cpn_enddate") + ")");
		}
	}

	public void setTeacherMode(bool teacher)
	{
		GameData.is_teacher = teacher;
	}
}
