/*
 * Sends the login and purchase requests for Google-account users and turns the server replies into
 * ResultSaveLogin or ResultSavePurchase objects. The two login methods build an M03Header request,
 * hand it to AppComm.getResponse3, and pass the reply header to parseLogin(UserHeader). That
 * overload reads the user node and the coupon list, and also updates the main screen when one
 * exists. A second parseLogin overload parses a raw XML string by tag extraction instead of
 * through a header. The purchase method posts a C01Header request through HttpComm and maps the
 * returned service code through parseGooglePurchase.
 */
using DorlebexVoca.Manager;
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.Networking;

public class AppCommGoogle
{
    private static readonly string TAG = "AppCommmGoogle";

    public static bool isTesting = false;
    private const String URL_LOGIN = "https://www.wordlearn.example/flashxml/appxml/login_google.php";
    private const String URL_LOGIN_TEST = "https://www.wordlearn.example/flashxml/appxml/testing/login_google.php";
    private const String URL_PURCHASE = "https://www.wordlearn.example/flashxml/appxml/purchase_google.php";
    private const String URL_PURCHASE_TEST = "https://www.wordlearn.example/flashxml/appxml/testing/purchase_google.php";

    /// <summary>
    /// Tag descriptors used only by the string overload of parseLogin to cut values out of the raw
    /// reply text.
    /// </summary>
    private static readonly JTag JTag_XML = new JTag("xml");
    private static readonly JTag JTag_CODE = new JTag("code");
    private static readonly JTag JTag_MSG = new JTag("msg");
    private static readonly JTag JTag_USERIDX = new JTag("useridx");
    private static readonly JTag JTag_USERNAME = new JTag("username");
    private static readonly JTag JTag_IS_TEACHER = new JTag("is_teacher");
    private static readonly JTag JTag_TKTNAME = new JTag("tktname");
    private static readonly JTag JTag_ENDDATE = new JTag("enddate");
    private static readonly JTag JTag_LEFTDAY = new JTag("leftday");

    private const String sdf = "yyyy-MM-dd hh:mm:ss";

    public static void getResultSaveLogin(String appname, 
            String googleEmail, String googleName, string add,
            Action<ResultSaveLogin> callback)
    {
        // The request carries the icon from the ProfileDialog singleton and the stored "logintype"
        // preference, which defaults to "none" when nothing has been saved.
        NewRequest request = new NewRequest(
                new M03Header(googleEmail, googleName, Scenegleton<ProfileDialog>.Instance.MyIcon, PlayerPrefs.GetString("logintype", "none")));


        // The callback is invoked only when the reply header is an M03Header; any other header
        // type produces no callback at all.
        AppComm.getResponse3(request, (header) =>
        {
            if (header is M03Header)
            {
                callback(parseLogin((UserHeader)(header as M03Header)));
            }
        },
        "로그인 중...");
    }

    /// <summary>
    /// Same flow as the account login, but the id and password go in the header and the login type
    /// is fixed as "dorlebex".
    /// </summary>
    public static void getResultGroupLogin(String id,
            String password, 
            String nick, String icon, Action<ResultSaveLogin> callback)
    {
        NewRequest request = new NewRequest(
                new M03Header(id, password, nick, icon, "dorlebex"));

        AppComm.getResponse3(request, (header) =>
        {
            if (header is M03Header)
            {
                callback(parseLogin((UserHeader)(header as M03Header)));
            }
        },
        "로그인 중...");

    }

    /// <summary>
    /// Checks the service code first. It counts as a failure only when it is neither CODE_SUCCESS
    /// nor accepted by MenuParser.isSucc, and then the result carries just the code and message. On
    /// success the user fields come from the user node, except userName, which is read from
    /// GLogin.googleName rather than from the reply.
    /// </summary>
    public static ResultSaveLogin parseLogin(UserHeader login)
    {
        Debug.Log("ResultSaveLogin.parseLogin... \r\n");
        String code = login.ServiceError.code;
        String message = login.ServiceError.message;
        if (!code.Equals(ResultSaveLogin.CODE_SUCCESS) && !MenuParser.isSucc(code))
        {
            Debug.LogError("ERR " + code);
            return new ResultSaveLogin(code, message);
        }

        int? useridx = login.GetIntegerValue(login.UserNode, "useridx");
        String userName = GLogin.googleName;
        String customName = login.GetStringValue(login.UserNode, "name");
        String icon = login.GetStringValue(login.UserNode, "icon");
        bool? is_teacher = login.GetBooleanValue(login.UserNode, "is_teacher");
        Debug.Log("login.UserNode=" + login.UserNode.InnerXml);
        Debug.Log("is_teacher=" + is_teacher);



        String title = null;
        String endDate = null;
        int? leftDay = null;

        // Takes the first coupon whose coupon_cover_range is "ALL"; its name, end date and
        // left-day count become the ticket fields, and later coupons are ignored. With no such
        // coupon all three stay null.
        if (login.CouponNodeList != null)
        {
            for (int i = 0; i < login.CouponNodeList.Count; i++)
            {
                XmlNode couponNode = login.GetChildNode(login.CouponNodeList, i);
                String cpnKind = login.GetStringValue(couponNode, "coupon_cover_range");
                if (cpnKind == "ALL")
                {
                    XmlNode couponItemNode = login.GetSubNode(couponNode, "coupon");
                    title = login.GetStringValue(couponItemNode, "cpn_name");
                    endDate = login.GetStringValue(couponItemNode, "cpn_enddate");
                    leftDay = login.GetIntegerValue(couponItemNode, "cpn_leftdat");
                    break;
                }
            }
        }

        // Side effect: when the main screen exists, it receives the whole header for its coupon
        // list and switches teacher mode, with a null is_teacher counting as false.
        if (Screenton<ScreenMain>.Instance != null)
        {
            Screenton<ScreenMain>.Instance.CouponList(login);
            Screenton<ScreenMain>.Instance.setTeacherMode(is_teacher == true);
        }

        // A missing left day becomes -1, e.g. with no "ALL" coupon leftDay is -1, so hasLeftDay on
        // the result returns false.
        return new ResultSaveLogin(code, message, useridx,
                userName, customName, icon, title, endDate, leftDay == null ? -1 : leftDay,
                login.GetStringValue(login.UserNode, "ssid"),
                is_teacher);
    }

    /// <summary>
    /// Parses the raw reply text by tag extraction. Empty or whitespace-only input yields code
    /// "501", and a TagParseException yields "502" with its message, so callers get a result object
    /// instead of that exception.
    /// </summary>
    public static ResultSaveLogin parseLogin(String xmlData)
    {
        if (xmlData == null || xmlData.Trim().Equals(""))
        {
            return new ResultSaveLogin("501", "파싱할 데이타가 없습니다.");
        }
        Debug.LogError("parseLogin... \r\n"+xmlData);

        try
        {
            // Narrows the text to the content of the xml element before the other tags are read
            // from it.
            xmlData = TagUtils.getInside(xmlData, JTag_XML);


            String code = TagUtils.getInside(xmlData, JTag_CODE);
            String message = TagUtils.getInside(xmlData, JTag_MSG);
            if (!code.Equals(ResultSaveLogin.CODE_SUCCESS) && !MenuParser.isSucc(code))
            {
                Debug.LogError("ERR " + code);
                return new ResultSaveLogin(code, message);
            }

            // A missing useridx defaults to 0 and a missing leftday to -1; on this path custom
            // name and icon are null and ssid is empty.
            int useridx = TagUtils.getInsideInt(xmlData, JTag_USERIDX, 0);
            String userName = TagUtils.getInsideString(xmlData, JTag_USERNAME);
            String tktName = TagUtils.getInsideString(xmlData, JTag_TKTNAME);
            String endDate = TagUtils.getInsideString(xmlData, JTag_ENDDATE);
            int leftDay = TagUtils.getInsideInt(xmlData, JTag_LEFTDAY, -1);

            bool is_teacher = TagUtils.getInsideBoolean(xmlData, JTag_IS_TEACHER);

            return new ResultSaveLogin(code, message, useridx, userName,null, null,
                    tktName, endDate, leftDay, "", is_teacher);
        }
        catch (TagParseException e)
        {
            return new ResultSaveLogin("502", e.Message);
        }
    }

    public static void getResultGooglePurchase(int? useridx,
            String appname, String purResult, 
            String itemType, String sku,
            String orderID, String googleEmail,
            String googleName, String device, Action<ResultSavePurchase> callback)
    {
        // Only the purchase result, SKU, order id, Google email and Google name go into the
        // request header.
        NewRequest request = new NewRequest(new C01Header(purResult, sku, orderID, googleEmail, googleName));
        HttpComm.sendPost("https://www.wordlearn.example/flashxml/appxml2/packet2_book6.jsp", 
                          request.toXml(),
                          (xml) =>
                              {
                              // A null response skips the callback, so callers get no notice in
                              // that case.
                              if (xml != null)
                                  {
                                      // fromXml fills request.header from the reply, and
                                      // parseGooglePurchase then reads that header.
                                      request.fromXml(xml);
                                      callback(parseGooglePurchase(request.header));
                                  }
                              }, false);
    }

    /// <summary>
    /// A missing header or ServiceError yields code "901"; otherwise the server's code and message
    /// are copied into a Google.ResultHeader.
    /// </summary>
    static ResultSavePurchase parseGooglePurchase(NewHeader header)
    {
        if(header == null || header.ServiceError == null){
            return new ResultSavePurchase(new Google.ResultHeader("901", "No data to parse."));
        }

        return new ResultSavePurchase(new Google.ResultHeader(header.ServiceError.code, header.ServiceError.message));
    }
}
