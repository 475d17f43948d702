// `login <email> [name] [icon]`, `grouplogin <id> <password>`, `purchase <sku>`, `saveid <id>`, `showid`: the login and store
// screens' part of calling the app's server (start the server stand-in and set VOCA_SERVER_URL first, see README).
using System;
using UnityEngine;

public static class ServerDemo
{
	public static void Run(string[] args)
	{
		string command = args[0];
		if (command == "saveid" && args.Length > 1) {
			GameData.setUserId(args[1]);
			Console.WriteLine("saved id: " + args[1]);
		} else if (command == "showid") {
			Console.WriteLine("saved id: " + (GameData.getUserid() ?? "(none)"));
		} else if (command == "login" && args.Length > 1) {
			GLogin.googleEmail = args[1];
			GLogin.googleName = args.Length > 2 ? args[2] : null;
			// The icon picked in the profile dialog goes with the login.
			if (args.Length > 3) Scenegleton<ProfileDialog>.Instance.MyIcon = args[3];
			// The main screen shows the coupons and teacher mode of the reply.
			ScreenMain main = new GameObject("ScreenMain").AddComponent<ScreenMain>();
			ResultSaveLogin result = wait<ResultSaveLogin>(cb => AppCommGoogle.getResultSaveLogin("voca", GLogin.googleEmail, GLogin.googleName, null, cb));
			printLogin(result);
			if (result != null && result.isSucc()) {
				Console.WriteLine("coupons: " + string.Join("; ", main.Coupons) + ", teacher mode: " + GameData.is_teacher);
			}
		} else if (command == "grouplogin" && args.Length > 2) {
			printLogin(wait<ResultSaveLogin>(cb => AppCommGoogle.getResultGroupLogin(args[1], args[2], args[1], null, cb)));
		} else if (command == "purchase" && args.Length > 1) {
			ResultSavePurchase result = wait<ResultSavePurchase>(cb => AppCommGoogle.getResultGooglePurchase(GameData.getMember(), "voca", "OK", "inapp",
				args[1], "GPA.0000-" + DateTime.Now.Ticks, GLogin.googleEmail, GLogin.googleName, "android", cb));
			if (result != null) Console.WriteLine("purchase: isSucc=" + result.isSucc() + ", code=" + result.getCode() + ", message=" + result.getMessage());
		} else {
			Console.WriteLine("usage: login <email> [name] [icon] | grouplogin <id> <password> | purchase <sku> | saveid <id> | showid");
		}
	}

	// Runs frames until the server call has answered.
	static T wait<T>(Action<Action<T>> call) where T : class
	{
		T result = null;
		call(r => result = r);
		if (!EngineHost.RunUntil(() => result != null, 35)) Console.WriteLine("no answer (is the server stand-in running and VOCA_SERVER_URL set?)");
		return result;
	}

	// What the login screen does with a result: keeps a success as the app's login, then shows it.
	static void printLogin(ResultSaveLogin result)
	{
		if (result == null) return;
		if (result.isSucc()) {
			GameMain.resultSaveLogin = result;
			GameData.setResultLogin(result);
		}
		Console.WriteLine("login: " + result + ", icon=" + result.getIcon() + ", ssid=" + result.getSSID() + ", teacher=" + result.isTeacher());
		if (result.isSucc()) {
			Console.WriteLine("GameData: member=" + GameData.getMember() + ", name=" + GameData.getName() + ", icon=" + GameData.getIcon()
				+ ", ssid=" + GameData.getSSID() + ", logged in=" + GameData.isLoginSucc());
		}
	}
}
