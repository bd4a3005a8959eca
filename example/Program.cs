/*
 * Runs the game without Unity, driven by typed commands. Main takes --scene and --prefs in pairs,
 * and Run routes the engine's log through Log, fills the build list, opens the prefs file and
 * loads the scene. Each non-blank line is echoed after "> " and handed to Command. Only wait, key
 * and click advance frames, at 60 a second; the other commands change input for the next frame or
 * print state. A command that throws prints its message and Help, and the loop goes on until quit,
 * end of input or Application.Quit.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: registers the build list, loads a scene and plays the player, one typed command a
/// line, printing the engine's log as it goes.
/// </summary>
public static class Program
{
	public const string Help = "commands: wait S | look NAME | key NAME | axis NAME V | click X Y | hold X Y | release | screen | objects | prefs | ad started|closed|failed | quit";

	public static void Main(string[] args)
	{
		int scene = 0;
		string prefs = "prefs.txt";
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--scene")
				scene = int.Parse(args[i + 1]);
			else if (args[i] == "--prefs")
				prefs = args[i + 1];
		}
		Run(Console.In, Console.Out, scene, prefs);
	}

	public static void Run(TextReader input, TextWriter output, int scene, string prefsFile)
	{
		// Makes float.Parse and every printed time or vector use a dot, whatever the machine's
		// locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		var log = new Log(output);
		Engine.Log = log.Line;
		// Order matters: Engine.Start builds the scene from the registered list at once and sends
		// Awake and OnEnable, and these may read PlayerPrefs.
		Scenes.Register();
		PlayerPrefs.Open(prefsFile);
		Engine.Start(scene);
		for (string line; !Engine.quit && (line = input.ReadLine()) != null;)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			// Prints any pending repeat count before the echo and forgets the last line, so a
			// message logged again after a command is printed in full.
			log.Flush();
			output.WriteLine("> " + line);
			if (words[0] == "quit")
				break;
			try
			{
				Command(words, output);
			}
			catch (Exception e)
			{
				output.WriteLine(e.Message);
				output.WriteLine(Help);
			}
		}
		log.Flush();
	}

	static void Frames(float seconds)
	{
		// Rounds to whole frames: wait 0.5 runs 30 frames, and wait 0.008 runs none, since 0.48
		// rounds to 0.
		for (int i = (int)MathF.Round(seconds * 60); i > 0 && !Engine.quit; i--)
			Engine.Frame();
	}

	static void Command(string[] c, TextWriter output)
	{
		switch (c[0])
		{
			case "wait":
				Frames(float.Parse(c[1]));
				break;
			case "look":
				var eye = Engine.Active().Select(g => g.GetComponent<Camera>()).First(cam => cam).transform;
				var target = GameObject.Find(c[1]);
				if (target)
					eye.rotation = Quaternion.LookRotation(target.transform.position - eye.position);
				else
					output.WriteLine("no active object " + c[1]);
				break;
			case "key":
				// The key is cleared at the end of a frame, so one frame is run to let scripts see
				// it.
				Input.Press(Enum.Parse<KeyCode>(c[1]));
				Engine.Frame();
				break;
			case "axis":
				Input.SetAxis(c[1], float.Parse(c[2]));
				break;
			case "click":
				// Hold marks the button as newly down, one frame lets GUI.Button and
				// GetMouseButtonDown see it, and Release ends it.
				Input.Hold(float.Parse(c[1]), float.Parse(c[2]));
				Engine.Frame();
				Input.Release();
				break;
			case "hold":
				// No frame runs here, so the press is first seen by the next wait, key or click.
				Input.Hold(float.Parse(c[1]), float.Parse(c[2]));
				break;
			case "release":
				Input.Release();
				break;
			case "screen":
				foreach (var d in GUI.Drawn)
					output.WriteLine("  " + d);
				break;
			case "objects":
				foreach (var g in Engine.Active())
					output.WriteLine($"  {g.name} {g.transform.position}");
				break;
			case "prefs":
				foreach (var p in PlayerPrefs.All)
					output.WriteLine($"  {p.Key}={p.Value}");
				break;
			case "ad":
				Engine.Active().Select(g => g.GetComponent<AirpushSDK.AdListenerManager>()).First(l => l).Raise(c[1]);
				break;
			default:
				throw new ArgumentException(c[0]);
		}
	}

	/// <summary>Prints the log with the game time; a line repeated frame after frame is printed once with a count.</summary>
	sealed class Log
	{
		readonly TextWriter output;
		string last;
		int repeats;

		public Log(TextWriter output) { this.output = output; }

		/// <summary>
		/// The same text logged every frame is printed once, with the time of its first appearance;
		/// a different line or a Flush adds "(and N more times)".
		/// </summary>
		public void Line(string text)
		{
			if (text == last)
			{
				repeats++;
				return;
			}
			Flush();
			output.WriteLine($"[{Time.time:0.00}] {text}");
			last = text;
		}

		public void Flush()
		{
			if (repeats > 0)
				output.WriteLine($"  (and {repeats} more times)");
			repeats = 0;
			last = null;
		}
	}
}
