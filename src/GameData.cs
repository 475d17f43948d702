using System;
using System.Collections.Generic;

using UnityEngine;

public class GameData
{	public const string PREF_USERINFO = "userinfo";
	
	public const string KEY_ID = "id";
	public const string KEY_PASSWORD = "password";
	
	/// <summary>
	/// Title and text lines stay null until setFullNotice is called.
	/// </summary>
	public static string fullNoticeTitle;			// 광고성 전체 공지(최초 공지) - 제목
	public static string fullNoticeContent1;		// 광고성 전체 공지 - 내용 1
	public static string fullNoticeContent2;		// 광고성 전체 공지 - 내용 2
	public static string fullNoticeContent3;		// 광고성 전체 공지 - 내용 3
	public static string fullNoticeContent4;		// 광고성 전체 공지 - 내용 4
	public static bool fullNoticeButton;		    // 하단 확인버튼 표시 여부 

	private static ResultLogin lastResultLogin;		// 최종 로그인 정보
	public static ResultImgPathList resultImgPathList;
	public static ResultMainmenu resultMainmenu;   // 동적 메인메뉴 

	public static bool is_teacher;  // 강사 여부.
	public static string manage_menuname; // 운영 메뉴 이름.

	public static ResultMyCourse lastResultMyCourse;		// 최종 수강과정 정보
	public static int demoPartIdx;					// 동영상 체험판단계 SEQ

	private static LearnInformation learnInformation; // 학습정보 조회(과정에서 계속 가지고 있는다)
	
	public static GameObject couponRegister;		// 쿠폰번호 등록화면 인스턴스(앱 실행 중 유지하여 프로그램의 수행이 끝날 때까지 단 하나만 있어야 함) (20170615 추가)
	
	
	/// <summary>
	/// 학습 가능한 수강 과정 개수
	/// </summary>
	public static int getActualTestCount()
	{
		if (lastResultMyCourse == null)	return 0;
		return lastResultMyCourse.getActualTestCount();
	}
	
	/// <summary>
	/// 수강 가능한 한글 과정명 개수
	/// </summary>
	public static int getCourseCount()
	{
		if (lastResultMyCourse == null)	return 0;
		return lastResultMyCourse.getCourseCount();
	}

	/// <summary>
	/// 로그인 유저의 USERIDX를 돌려준다.
	/// </summary>
	public static int? getMember()
	{
		if (GameMain.resultSaveLogin == null) {
			// With no saved login a fixed member number is returned, never null.
			return 220;		// 원장님이 덮어 씌워도 되도록 함(2016-05-16)
		} else {
			return GameMain.resultSaveLogin.getUseridx();
		}
	}
	
	/// <summary>
	/// 이름을 가져온다.
	/// </summary>
	public static string getName()
	{
		if (GameMain.resultSaveLogin == null) {
			// Before a server login, the name comes from GLogin.
			return GLogin.getName();
		}
		string serverName = GameMain.resultSaveLogin.getCustomName();
		if (!string.IsNullOrEmpty(serverName)) {
			return serverName;
		}
		return GLogin.getName();
	}
	
	public static void setName(string name)
	{
		if (GameMain.resultSaveLogin == null || GLogin.deviceLogin) {
			// 아직 로그인하지 않음. 임시 아이디만 생성하고, 로컬변수를 바꾼다.
			// 또는 디바이스 로그인인 경우, 로컬 이름을 바꾼다.
			GLogin.googleName = name;
			// An empty or null name falls back to the e-mail for the first displayed name.
			GLogin.googleNameFirst = (GLogin.googleName != null && !GLogin.googleName.Equals("")) ? GLogin.googleName : GLogin.googleEmail;
		} else {
			// 서버에 로그인한 유저의 이름을 변경한다.
			// 저장은 별개로 해 줘야 한다.
			GameMain.resultSaveLogin.setCustomName(name);
		}
	}
	
	public static string getIcon()
	{
		if (GameMain.resultSaveLogin == null) {
			// Returns a single space, not an empty string, when there is no icon.
			return " ";
		}
		string serverIcon = GameMain.resultSaveLogin.getIcon();
		if (!string.IsNullOrEmpty(serverIcon)) {
			return serverIcon;
		}
		return " ";
	}
	
	public static void setIcon(string icon)
	{
		if (GameMain.resultSaveLogin == null || GLogin.deviceLogin) {
			// 아직 로그인하지 않음. 임시 아이디만 생성하고, 로컬변수를 바꾼다.
			// 또는 디바이스 로그인인 경우, 로컬 아이콘을 바꾼다.
			GLogin.icon = icon;
		} else {
			// 서버에 로그인한 유저의 아이콘을 변경한다.
			// 저장은 별개로 해 줘야 한다.
			GameMain.resultSaveLogin.setIcon(icon);
		}
	}
	
	
	/// <summary>
	/// Group Server 주소(호스트+포트)를 가져온다.
	/// </summary>
	public static string getSSID()
	{
		if (GameMain.resultSaveLogin == null) {
			return "";
		}
		return GameMain.resultSaveLogin.getSSID();
	}

	/// <summary>
	/// userinfo 에 저장되는 Key 명.
	/// </summary>
	private static string getPrefKeyName(string key)
	{
		// For example, KEY_ID gives the key "userinfo_id".
		return "userinfo_" + key;
	}
		
	public static void setUserId(string id)
	{
		PlayerPrefs.SetString(getPrefKeyName(KEY_ID), id);
	}
	
	
	/// <summary>현재 로그인한 유저를 제거한다.</summary>
	public static void deleteUserId()
	{
		// Clearing the saved login also ends the fixed-member fallback for getMember and the
		// server name in getName.
		GameMain.resultSaveLogin = null;	// 자동로그인 비활성 처리
		PlayerPrefs.DeleteKey(getPrefKeyName(KEY_ID));
	}
	
	/// <summary>현재 저장된 로그인 ID를 가져온다.</summary>
	public static string getUserid()
	{
		return PlayerPrefs.GetString(getPrefKeyName(KEY_ID), null);
	}
	
	/// <summary>현재 저장된 로그인 PASSWORD를 가져온다.</summary>
	public static string getPassword()
	{
		// Nothing in this class writes the password key, so this returns null unless it is stored
		// elsewhere.
		return PlayerPrefs.GetString(getPrefKeyName(KEY_PASSWORD), null);
	}

	/// <summary>광고성 전체 공지(최초 공지)</summary>
	public static void setFullNotice(string title, string text1, string text2, bool button)
	{
	    Debug.Log("GameData.setFullNotice(title="+title+", text1="+text1+", text2="+text2+")");
		fullNoticeTitle = title;
		if (text1 != null) {
			// Each text gives up to two lines of at most 20 before splitting; lines beyond the
			// second are dropped.
			List<string> list = StringCutter.cutInHalfIfLong(text1, 20);
			if (list != null && list.Count == 1) {
				fullNoticeContent1 = list[0];
				fullNoticeContent2 = null;
			} else if (list != null && list.Count >= 2) {
				fullNoticeContent1 = list[0];
				fullNoticeContent2 = list[1];
			} else {
				fullNoticeContent1 = null;
				fullNoticeContent2 = null;
			}
		} else {
			// Lines from a previous notice are always cleared, so no stale text remains.
			fullNoticeContent1 = null;
			fullNoticeContent2 = null;
		}
		if (text2 != null) {
			List<string> list = StringCutter.cutInHalfIfLong(text2, 20);
			if (list != null && list.Count == 1) {
				fullNoticeContent3 = list[0];
				fullNoticeContent4 = null;
			} else if (list != null && list.Count >= 2) {
				fullNoticeContent3 = list[0];
				fullNoticeContent4 = list[1];
			} else {
				fullNoticeContent3 = null;
				fullNoticeContent4 = null;
			}
		} else {
			fullNoticeContent3 = null;
			fullNoticeContent4 = null;
		}
		fullNoticeButton = button;
	}
	
	/// <summary>전체 광고성 공지 제거</summary>
	public static void removeFullNotice()
	{
		fullNoticeTitle = null;
		fullNoticeContent1 = null;
		fullNoticeContent2 = null;
		fullNoticeContent3 = null;
		fullNoticeContent4 = null;
		fullNoticeButton = false;
	}
	
	/// <summary>로그인에 성공한 상태인지 돌려준다.</summary>
	public static bool isLoginSucc()
	{
		return lastResultLogin != null && lastResultLogin.isSucc();		
	}
	
	/// <summary>로그인 결과 정보</summary>
	public static ResultLogin getResultLogin()
	{
		return lastResultLogin;
	}
	
	/// <summary>로그인 결과 정보</summary>
	public static void setResultLogin(ResultLogin resultLogin)
	{
		lastResultLogin = resultLogin;
		// resultLogin must not be null, as ToString is called on it.
		Debug.Log("GameData.setResultLogin()" + resultLogin.ToString());
	}


	/// <summary>학습정보</summary>
	public static LearnInformation getLearnInformation()
	{
		return learnInformation;
	}
	
	/// <summary>학습정보</summary>
	public static void setLearnInformation(LearnInformation _learnInformation)
	{
		learnInformation = _learnInformation;
	}

	/// <summary>로그인 관련 전체 리셋</summary>
	public static void reset()
	{
		// Learning information, name and saved ID are kept; only login and course results are
		// cleared.
		lastResultLogin = null;
		lastResultMyCourse = null;
	}
}
