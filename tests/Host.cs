using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the host as a user types into it, and returns what it printed.
static class Host
{
	public static string Start(bool android, params string[] lines)
	{
		var output = new StringWriter();
		Console.SetOut(output);
		Program.Start(android);
		return output + Type(lines);
	}

	public static string Type(params string[] lines)
	{
		var output = new StringWriter();
		Console.SetOut(output);
		foreach (var line in lines) Program.Run(line);
		return output.ToString();
	}

	// Starts the host and loads build scene N.
	public static void Open(int scene)
	{
		Start(false);
		Type("scene " + scene);
	}

	public static GameObject Find(string name) => Player.objects.First(o => o.name == name);
}
