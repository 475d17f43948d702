/*
 * Login result built from a Google login reply by AppCommGoogle.parseLogin, implementing
 * ResultLogin. It holds the reply code and message, the user index, ssid, names, icon, ticket name
 * with end date and left days, and a nullable teacher flag. Custom name and icon can be changed
 * after construction; the other fields are fixed.
 */
using System;
using UnityEngine;

public class ResultSaveLogin : ResultLogin
{
    /// <summary>
    /// Codes a reply can carry; isSucc compares only with CODE_SUCCESS.
    /// </summary>
    public static String CODE_SUCCESS = "100";
    public static String CODE_INVALID_MD5 = "201";
    public static String CODE_INVALID_UID = "202";
    public static String CODE_INVALID_USERNAME = "203";
    public static String CODE_WRONG_MD5 = "301";


    /// <summary>
    /// Error form: only code and message are set, leftDay is null, ssid is empty and is_teacher is
    /// false.
    /// </summary>
    public ResultSaveLogin(String code, String msg) :
            this(code, msg, null, null, null, null, null, null, default, "",false)
    {

    }

    private String code;
    private String msg;
    private int? userIdx;
    private String ssid;
    private String userName;
    private String customName;
    private String icon;
    private String tktName;
    private String endDate;
    private int? leftDay;
    private bool? is_teacher;

    public ResultSaveLogin(String code, String msg, int? userIdx, 
        String userName, String customName, String icon,
        String tktName, String endDate, int? leftDay, 
                           String ssid,bool? is_teacher) {
        this.code = code;
        this.msg = msg;
        this.userIdx = userIdx;
        this.userName = userName;
        this.customName = customName;
        this.icon = icon;
        this.tktName = tktName;
        this.endDate = endDate;
        this.leftDay = leftDay;
        this.ssid = ssid;
        this.is_teacher = is_teacher;
    }

    /// <summary>
    /// Needs exactly "100"; a null code gives false.
    /// </summary>
    public bool isSucc() {
        return code != null && code.Equals(CODE_SUCCESS);
    }

    public String getCode() {
        return code;
    }

    public String getMessage() {
        return msg;
    }

    public int? getUseridx() {
        return userIdx;
    }

    public String getSSID() {
        return ssid;
    }

    public String getUserName() {
        return userName;
    }

    public String getCustomName() {
        return customName;
    }

    public void setCustomName(String name) {
        this.customName = name;
    }

    public String getIcon() {
        return icon;
    }

    public void setIcon(String icon) {
        this.icon = icon;
    }

    public String getTktName() {
        return tktName;
    }

    public String getEndDate() {
        return endDate;
    }

    public int? getLeftDay() {
        return leftDay;
    }

    /// <summary>
    /// True only for a known count that is not negative, e.g. 0 gives true, while null or the -1
    /// set by parseLogin gives false.
    /// </summary>
    public bool hasLeftDay() {
        return leftDay != null && leftDay >= 0;
    }

    /// <summary>
    /// Each non-null field among code, msg, userIdx, userName, tktName, endDate and leftDay is
    /// appended to an AddedString made with the ", " separator; the other fields are left out.
    /// </summary>
    public override String ToString()
    {
        AddedString buf = new AddedString(", ");
        if (code != null)
        {
            buf.append("code=" + code);
        }
        if (msg != null)
        {
            buf.append("msg=" + msg);
        }
        if (userIdx != null)
        {
            buf.append("userIdx=" + userIdx);
        }
        if (userName != null)
        {
            buf.append("userName=" + userName);
        }
        if (tktName != null)
        {
            buf.append("tktName=" + tktName);
        }
        if (endDate != null)
        {
            buf.append("endDate=" + endDate);
        }
        if (leftDay != null)
        {
            buf.append("leftDay=" + leftDay);
        }
        return buf.toString();
    }

    public String getFullName()
    {
        return userName;
    }

    /// <summary>
    /// Always returns "NO", as this result has no organization field.
    /// </summary>
    public String getOrgName()
    {
        return "NO";
    }

    /// <summary>
    /// A null flag counts as false.
    /// </summary>
    public bool isTeacher()
    {
        return is_teacher == true;
    }
}
