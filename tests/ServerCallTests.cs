/*
 * Tests the reply parsers and request round trips of the server calls. Old-style login XML goes
 * straight to parseLogin. The newer calls run end to end through serve(), which answers one HTTP
 * POST on a loopback port. Their parsed results are checked together with what they write into
 * GameData and onto the main screen. The remaining tests cover GameData name and notice fallbacks,
 * course lists turned into menu items, SimpleXMLWriter and SimpleXMLReader escaping with
 * culture-independent floats, and MenuKey cleaning.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using DorlebexVoca.Manager;
using UnityEngine;
using Xunit;

// Login, purchase record, user state and menu items from server results.
public class ServerCallTests
{
	[Fact]
	public void ParseLoginReadsTheOldReply()
	{
		// Code 100 with every optional element present: each getter returns its element, and
		// leftday makes hasLeftDay true.
		ResultSaveLogin r = AppCommGoogle.parseLogin("<?xml version=\"1.0\"?>\n<xml><code>100</code><msg>OK</msg><useridx>77</useridx>"
			+ "<username>Kim</username><is_teacher>Y</is_teacher><tktname>All pass</tktname><enddate>2027-01-31</enddate><leftday>12</leftday></xml>");
		Assert.True(r.isSucc());
		Assert.Equal(77, r.getUseridx());
		Assert.Equal("Kim", r.getFullName());
		Assert.True(r.isTeacher());
		Assert.Equal("All pass", r.getTktName());
		Assert.Equal("2027-01-31", r.getEndDate());
		Assert.True(r.hasLeftDay());
		Assert.Equal(12, r.getLeftDay());

		// Optional elements missing: no period, not a teacher.
		r = AppCommGoogle.parseLogin("<xml><code>100</code><msg>OK</msg><useridx>x</useridx></xml>");
		Assert.True(r.isSucc());
		Assert.Equal(0, r.getUseridx());
		Assert.False(r.hasLeftDay());
		Assert.False(r.isTeacher());
		Assert.Null(r.getTktName());
	}

	[Fact]
	public void ParseLoginErrorCodeGivesOnlyCodeAndMessage()
	{
		// With code 301 getUseridx is null although useridx 77 is present.
		ResultSaveLogin r = AppCommGoogle.parseLogin("<xml><code>301</code><msg>Wrong password</msg><useridx>77</useridx></xml>");
		Assert.False(r.isSucc());
		Assert.Equal("301", r.getCode());
		Assert.Equal("Wrong password", r.getMessage());
		Assert.Null(r.getUseridx());

		// Another success code is parsed in full, but only "100" is a successful login.
		r = AppCommGoogle.parseLogin("<xml><code>110</code><msg>OK</msg><useridx>5</useridx></xml>");
		Assert.Equal(5, r.getUseridx());
		Assert.False(r.isSucc());
	}

	[Fact]
	public void ParseLoginMissingElementGives502()
	{
		// A missing code element gives 502 with "<code>" in the message; blank input gives 501.
		ResultSaveLogin r = AppCommGoogle.parseLogin("<xml><msg>OK</msg><useridx>77</useridx></xml>");
		Assert.Equal("502", r.getCode());
		Assert.Contains("<code>", r.getMessage());
		Assert.Equal("501", AppCommGoogle.parseLogin("  ").getCode());
	}

	/// <summary>
	/// Reply with code 100, a user block and two couponinfo entries, PART then ALL; only the ALL
	/// coupon has an end date and cpn_leftdat, which is where the ticket name, end date and left
	/// days in the login test come from.
	/// </summary>
	const string REPLY = "<response><header><packet>M03</packet><error><code>100</code><message>OK</message></error></header>"
		+ "<user><useridx>1001</useridx><name>Minji</name><icon>icon_03</icon><is_teacher>true</is_teacher><ssid>S9100</ssid></user>"
		+ "<coupons><couponinfo><coupon_cover_range>PART</coupon_cover_range><coupon><cpn_name>Part pass</cpn_name></coupon></couponinfo>"
		+ "<couponinfo><coupon_cover_range>ALL</coupon_cover_range><coupon><cpn_name>All pass</cpn_name><cpn_enddate>2027-06-30</cpn_enddate>"
		+ "<cpn_leftdat>40</cpn_leftdat></coupon></couponinfo></coupons></response>";

	// Answers the client's one POST with the reply on a local port that VOCA_SERVER_URL points at; returns the path and body.
	static string serve(string reply, Action send, Func<bool> answered)
	{
		// Port 0 lets the OS pick a free port; the listener is stopped at once so HttpListener can
		// take that port through its URL prefix.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop();
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(url);
		listener.Start();
		Environment.SetEnvironmentVariable("VOCA_SERVER_URL", url);
		// GetContext blocks on a worker thread for the single request; the returned string is the
		// request path, a space, then the body.
		Task<string> got = Task.Run(() => {
			HttpListenerContext c = listener.GetContext();
			string body = c.Request.Url.AbsolutePath + " " + new StreamReader(c.Request.InputStream).ReadToEnd();
			byte[] bytes = Encoding.UTF8.GetBytes(reply);
			c.Response.OutputStream.Write(bytes, 0, bytes.Length);
			c.Response.Close();
			return body;
		});
		try {
			send();
			// RunUntil keeps stepping the engine until the callback has stored a result, with 300
			// as its limit; false fails the test.
			Assert.True(EngineHost.RunUntil(answered, 300));
			// Result waits for the listener task and rethrows any failure wrapped in
			// AggregateException.
			return got.Result;
		} finally {
			// The variable is cleared in finally so later tests do not send to a closed listener.
			Environment.SetEnvironmentVariable("VOCA_SERVER_URL", null);
			listener.Close();
		}
	}

	[Fact]
	public void LoginFillsTheResultAndTheMainScreen()
	{
		EngineHost.Reset();
		ScreenMain main = new GameObject("main").AddComponent<ScreenMain>();
		// This icon is what the request sends in <icon>; the reply's icon_03 is what the result
		// then holds.
		Scenegleton<ProfileDialog>.Instance.MyIcon = "icon_01";
		ResultSaveLogin r = null;
		string sent = serve(REPLY, () => AppCommGoogle.getResultSaveLogin("voca", "minji@example.com", "Minji K", null, x => r = x), () => r != null);
		Assert.StartsWith("/flashxml/appxml2/packet2_book6.jsp ", sent);
		Assert.Contains("<packet>M03</packet>", sent);
		Assert.Contains("<email><![CDATA[minji@example.com]]></email>", sent);
		Assert.Contains("<icon><![CDATA[icon_01]]></icon>", sent);
		Assert.True(r.isSucc());
		Assert.Equal(1001, r.getUseridx());
		Assert.Equal("Minji", r.getCustomName());
		Assert.Equal("icon_03", r.getIcon());
		Assert.Equal("S9100", r.getSSID());
		Assert.Equal("All pass", r.getTktName());
		Assert.Equal("2027-06-30", r.getEndDate());
		Assert.Equal(40, r.getLeftDay());
		// Besides the callback, login writes is_teacher into GameData and the coupon list onto
		// ScreenMain as "name (enddate)", with empty parentheses for the coupon without a date.
		Assert.True(GameData.is_teacher);
		Assert.Equal(new List<string> { "Part pass ()", "All pass (2027-06-30)" }, main.Coupons);

		// GameData reads member, name and icon from GameMain.resultSaveLogin; setName writes
		// through to the stored result, and with no login getMember falls back to 220.
		GameMain.resultSaveLogin = r;
		Assert.Equal(1001, GameData.getMember());
		Assert.Equal("Minji", GameData.getName());
		Assert.Equal("icon_03", GameData.getIcon());
		GameData.setName("Minji Kim");
		Assert.Equal("Minji Kim", r.getCustomName());
		GameMain.resultSaveLogin = null;
		Assert.Equal(220, GameData.getMember());
	}

	[Fact]
	public void NameBeforeLoginAndFullNotice()
	{
		GameMain.resultSaveLogin = null;
		GLogin.googleEmail = "kim@example.com";
		// With no login an empty name falls back to the sign-in email, while a name that is set
		// wins.
		GameData.setName("");
		Assert.Equal("kim@example.com", GameData.getName());
		GameData.setName("Kim");
		Assert.Equal("Kim", GameData.getName());

		GameData.setFullNotice("Notice", "The library opens at nine tomorrow", null, true);
		Assert.Equal("The library opens", GameData.fullNoticeContent1);
		Assert.Equal("at nine tomorrow", GameData.fullNoticeContent2);
		Assert.Null(GameData.fullNoticeContent3);
		GameData.setFullNotice("Notice", "Short", null, false);
		Assert.Equal("Short", GameData.fullNoticeContent1);
		Assert.Null(GameData.fullNoticeContent2);
	}

	[Fact]
	public void PurchaseRecordNotPaid()
	{
		EngineHost.Reset();
		ResultSavePurchase p = null;
		// C01 purchase call: the sku travels in CDATA, and error code 402 gives a failed result
		// carrying that code.
		string sent = serve("<response><header><packet>C01</packet><error><code>402</code><message>Not paid</message></error></header></response>",
			() => AppCommGoogle.getResultGooglePurchase(1001, "voca", "OK", "inapp", "voca_all_1y", "GPA.1", "kim@example.com", "Kim", "android", x => p = x),
			() => p != null);
		Assert.Contains("<packet>C01</packet>", sent);
		Assert.Contains("<sku><![CDATA[voca_all_1y]]></sku>", sent);
		Assert.False(p.isSucc());
		Assert.Equal("402", p.getCode());

		// A reply without an error node gives 901.
		p = null;
		serve("<response><header><packet>C01</packet></header></response>",
			() => AppCommGoogle.getResultGooglePurchase(1001, "voca", "OK", "inapp", "voca_all_1y", "GPA.1", "kim@example.com", "Kim", "android", x => p = x),
			() => p != null);
		Assert.Equal("901", p.getCode());
		Assert.False(p.isSucc());
	}

	[Fact]
	public void ReplyOfAnotherPacketOrUnreadableIsNoLoginHeader()
	{
		NewRequest request = new NewRequest(new M03Header("a@example.com", "A", null, "none"));
		// A reply whose packet is C01 replaces the request's M03 header with one of another type
		// that still reads error code 100; unparsable text leaves a header with no ServiceError.
		request.fromXml(REPLY.Replace("M03", "C01"));
		Assert.False(request.header is M03Header);
		Assert.Equal("100", request.header.ServiceError.code);
		request.fromXml("not xml");
		Assert.Null(request.header.ServiceError);
	}

	[Fact]
	public void MenuItemsFromCourseListWithReviewTest()
	{
		// The direct part's 12 keys the COURSE item when toMenuItems gets false; with true the
		// item is a PARTLIST keyed by the course's 3.
		ResultCourse course = new ResultCourse(3, "Basic 1", "A", "1", default, default, "-3", 50, "B", "N",
			new ResultDirectPart(12, 2, "B", "N", "ON", 0.5f, 4, false));
		ResultMyCourse my = new ResultMyCourse(new ResultHeader("100", "OK"), new List<ResultCourse> { course },
			new ResultActual("ON", 1, "B", 25), "raw");
		List<MenuItem> items = my.toMenuItems(false);
		// Two items: the course, then the ACTUALTEST item from ResultActual with count 25, keyed
		// 10001.
		Assert.Equal(2, items.Count);
		Assert.Same(MenuType.COURSE, items[0].getMenuType());
		Assert.Equal("12", items[0].getMenuKey().getValue());
		Assert.Equal("Basic 1", items[0].getTitle());
		Assert.Same(MenuType.ACTUALTEST, items[1].getMenuType());
		Assert.Equal("10001", items[1].getMenuKey().getValue());

		items = my.toMenuItems(true);
		Assert.Same(MenuType.PARTLIST, items[0].getMenuType());
		Assert.Equal("3", items[0].getMenuKey().getValue());

		// No review words: the review item is null.
		my = new ResultMyCourse(new ResultHeader("100", "OK"), null, new ResultActual("ON", 1, "B", 0), "raw");
		Assert.Null(my.toMenuItems(false)[0]);
		Assert.Equal(0, my.getActualTestCount());
		// The code " 201", leading space included, still counts as having no course.
		Assert.True(new ResultMyCourse(new ResultHeader(" 201", "none"), "").hasNoCourse());

		// (3, 0) is found by course 3 and (0, 3) by word group 3.
		ResultImgPathList paths = new ResultImgPathList(new ResultHeader("100", "OK"),
			new List<ImgPathItem> { new ImgPathItem(3, 0, "images/course3.png"), new ImgPathItem(0, 3, "images/group3.png") });
		Assert.Equal("images/course3.png", paths.findPathByCourse(3));
		Assert.Equal("images/group3.png", paths.findPathByWordgroup(3));
	}

	[Fact]
	public void XmlWrittenWithMarkupCharactersAndDecimalsReadsBack()
	{
		// &, <, > and quotes in texts and attributes must survive writing and reading; item
		// carries both an attribute and the text "5 < 6".
		SimpleXMLWriter w = new SimpleXMLWriter();
		w.StartTag("request");
		w.AppendTag("name", "Tom & <Jerry>");
		w.AppendTagWithAttribute("item", "title", "say \"hi\" & go", "5 < 6");
		w.AppendTag("rate", 1.5f.ToString(CultureInfo.InvariantCulture));
		w.EndTagAll();
		SimpleXMLReader r = new SimpleXMLReader(w.ToString());
		XmlNode root = r.getNode("request");
		Assert.Equal("Tom & <Jerry>", r.getString(root, "name"));
		Assert.Equal("say \"hi\" & go", r.getAttributeString(r.getNode("item"), "title"));
		Assert.Equal("5 < 6", r.getString(root, "item"));

		// A device whose culture writes decimals with a comma.
		CultureInfo was = CultureInfo.CurrentCulture, comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		// Under a culture with a comma decimal separator getFloat must still read "1.5" as 1.5;
		// the culture is restored in finally so later tests run under the original one.
		CultureInfo.CurrentCulture = comma;
		try {
			Assert.Equal(1.5f, r.getFloat(root, "rate"));
		} finally {
			CultureInfo.CurrentCulture = was;
		}
	}

	[Fact]
	public void MenuKeyCleansYoutubeKeys()
	{
		// The value is trimmed, and for the YOUTUBE type only the v parameter of a watch URL is
		// kept, dropping the time parameter; a URL-type key is only trimmed.
		Assert.Equal("dQw4w9WgXcQ", new MenuKey(" https://www.youtube.com/watch?v=dQw4w9WgXcQ&t=30 ", MenuType.YOUTUBE).getValue());
		Assert.Equal("https://youtu.be/x", new MenuKey("https://youtu.be/x ", MenuType.URL).getValue());
	}
}
