/*
 * Main-menu reply holding an upgrade flag, title and message, part index, school, re, user index
 * and name, menu items and optional extra data. Title and message are trimmed once in the
 * constructor; everything else is stored as given, and no field changes after construction.
 */
using System;
using System.Collections.Generic;

public class ResultMainmenu {

	private bool upgrade;
	private String title;
	private String msg;
	private int partidx;
	private String school;
	private String re;
	/// <summary>
	/// Kept as a string here, unlike the int? user index of the login results.
	/// </summary>
	private String useridx;
	private String username;
	private List<MenuItem> menuItems;
	private ResultExtra resultExtra;
	
	
	public ResultMainmenu(bool upgrade, String title, String msg, int partidx,
			String school, String re, String useridx, String username,
			List<MenuItem> menuItems, ResultExtra resultExtra) {
		this.upgrade = upgrade;
		this.title = title;
		// Trimming removes surrounding whitespace, e.g. "  Notice " becomes "Notice"; null stays
		// null.
		if (this.title != null) this.title = this.title.Trim();
		this.msg = msg;
		if (this.msg != null) this.msg = this.msg.Trim();
		this.partidx = partidx;
		this.school = school;
		this.re = re;
		this.useridx = useridx;
		this.username = username;
		this.menuItems = menuItems;
		this.resultExtra = resultExtra;
	}
	
    public bool isUpgrade() {
        return upgrade;
    }

    public String getTitle() {
        return title;
    }

    public String getMsg() {
        return msg;
    }

    public int getPartidx() {
        return partidx;
    }

    public String getSchool() {
        return school;
    }

    public String getRef() {
        return re;
    }

    public String getUseridx() {
        return useridx;
    }

    public String getUsername() {
        return username;
    }

    public List<MenuItem> getMenuItems() {
        return menuItems;
    }

    public ResultExtra getResultExtra() {
        return resultExtra;
    }

    /// <summary>
    /// Returns the master phone only when extra data exists and its phone is not blank per
    /// StringUtils.isNullOrBlank; otherwise returns null, so callers need only a null check.
    /// </summary>
    public String getMasterPhone() {
        if (resultExtra != null && !StringUtils.isNullOrBlank(resultExtra.masterPhone)) {
            return resultExtra.masterPhone;
        }
        return null;
    }

    public override String ToString() {
        return "ResultCheck [upgrade=" + upgrade + ", title=" + title
                + ", msg=" + msg + ", partidx=" + partidx + ", school="
                + school + ", ref=" + re + ", useridx=" + useridx
                + ", menuItems=" + menuItems + ", extra=" + resultExtra + "]";
    }
}
