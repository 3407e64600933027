using System;
using UnityEngine;

/// <summary>
/// The start: loads the loading screen, then runs the commands read from standard input.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Host.LoadScene("Loading");
		Host.Frame();

		string line;
		while((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if(line == "") continue;
			if(line == "quit") break;
			int space = line.IndexOf(' ');
			string command = space < 0 ? line : line.Substring(0, space);
			string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
			string[] args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float a, b;
			switch(command)
			{
			case "press":
				if(!Host.Press(rest)) Console.WriteLine("no button " + rest);
				break;
			case "click":
				if(!Host.Click(rest)) Missed(rest);
				break;
			case "enter":
			case "exit":
				// NAME DX DY: the name may hold spaces, the offsets are the last two words.
				if(args.Length < 3 || !float.TryParse(args[args.Length - 2], out a) || !float.TryParse(args[args.Length - 1], out b))
				{
					Console.WriteLine("usage: " + command + " NAME DX DY");
					break;
				}
				string name = string.Join(" ", args, 0, args.Length - 2);
				if(!(command == "enter" ? Host.Enter(name, a, b) : Host.Exit(name, a, b))) Missed(name);
				break;
			case "wait":
				if(float.TryParse(rest, out a)) Host.Wait(a);
				else Console.WriteLine("usage: wait SECONDS");
				break;
			case "size":
				int w, h;
				if(args.Length == 2 && int.TryParse(args[0], out w) && int.TryParse(args[1], out h)) Host.Resize(w, h);
				else Console.WriteLine("usage: size W H");
				break;
			case "show":
				Console.Write(Host.Show());
				break;
			default:
				Console.WriteLine("unknown command " + command);
				break;
			}
		}
	}

	// Why the pointer could not reach the object.
	static void Missed(string name)
	{
		Console.WriteLine(GameObject.Find(name) == null ? "no active object " + name : name + " takes no tap");
	}
}
