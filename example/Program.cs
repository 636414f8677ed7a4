// The host's part: loads the scene, starts the game and runs frames; each line of input is what a
// player does (see README.md). Usage: dotnet run --project example [-- --language German]
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		string language = "English";
		for (int i = 0; i + 1 < args.Length; i++)
			if (args[i] == "--language") language = args[i + 1];
		Host host = Host.Load(language, Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null)
			host.Command(line);
		host.Quit();
		return 0;
	}
}
