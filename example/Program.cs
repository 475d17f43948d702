// The host's part of the app: the engine would create the scene objects and call them; this program does that for
// one job per command and prints what the screen holds. See README.md for the commands.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		string command = args.Length > 0 ? args[0] : "";
		switch (command)
		{
			case "flicker": FlickerDemo.Run(args); return 0;
			case "lesson": LessonDemo.Run(args); return 0;
			case "read": ReadDemo.Run(args); return 0;
			case "login": case "grouplogin": case "purchase": case "saveid": case "showid": ServerDemo.Run(args); return 0;
			case "learn": LearnDemo.Run(args); return 0;
			case "slidemenu": SlideMenuDemo.Run(args); return 0;
			default:
				Console.WriteLine("usage: dotnet run --project example -- flicker | lesson [outfile] | read <scriptfile> [lazy] | learn [scriptfile]\n  | login <email> <name> [icon] | grouplogin <id> <password> | purchase <product> | saveid <id> | showid | slidemenu");
				return 1;
		}
	}
}
