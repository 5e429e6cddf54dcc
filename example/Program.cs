// The start: `dotnet run --project example [save-folder]`, then one command a line (see README).
using System;

class Program
{
	static void Main(string[] args)
	{
		var host = new Host(Console.Out);
		host.Boot(args.Length > 0 ? args[0] : "save");
		string line;
		while ((line = Console.ReadLine()) != null) host.Execute(line);
		host.Quit();
	}
}
