/*
 * Drives the game from text commands on standard input. It sets the data folder and scene builder,
 * creates PiperMain, loads the first scene, then reads one command per line until end of input or
 * quit. Most commands feed simulated input or edit the UI, then advance the engine by frames
 * through EngineLoop. The screen command prints each visible UI element as indented text,
 * documents in ascending sortingOrder, then a line on where the player stands and what they look
 * at. Click and set match by name or label over the same visible-element walk that screen prints.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UIElements;
using Object = UnityEngine.Object;

/// <summary>Does Unity's part: registers the scenes, starts PiperMain, and runs frames on typed commands.</summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// With no argument the game opens in the main menu. Any other scene name gets the level
		// too, since Scenes.build only stops early for MainMenu.
		start(args.Length > 0 ? args[0] : "MainMenu");
		string line;
		while ((line = Console.ReadLine()) != null && run(line)) {}
		Object.Destroy(Object.FindFirstObjectByType<PiperGame>().gameObject);// quitting ends the game's session as Unity would
	}

	public static void start(string scene)
	{
		// PIPER_DATA overrides the data folder; otherwise saves go under userdata in the working
		// directory.
		Application.persistentDataPath = Environment.GetEnvironmentVariable("PIPER_DATA") ?? Path.Combine(Directory.GetCurrentDirectory(), "userdata");
		// The builder must be set before LoadScene, and PiperMain must exist first so its Awake
		// has hooked sceneLoaded to init the PiperGame that the builder creates.
		SceneManager.sceneBuilder = Scenes.build;
		new GameObject("PiperMain").AddComponent<PiperMain>();
		SceneManager.LoadScene(scene);
		EngineLoop.frame();
	}

	/// <summary>Runs one typed command and the frame after it; false on quit.</summary>
	public static bool run(string line)
	{
		// Splits on the first space only, so "set Server address host" keeps "Server address host"
		// whole as the argument.
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : "";
		try
		{
			// Cases that return skip the trailing frame: quit and unknown commands run none, and
			// screen runs only the one before it prints.
			switch (words[0])
			{
				case "quit": return false;
				case "key": Input.press(Enum.Parse<KeyCode>(arg, true)); EngineLoop.frame(); break;// the next frame's fixed step sees it
				case "hold": Input.hold(Enum.Parse<KeyCode>(arg, true)); break;
				case "release": Input.release(Enum.Parse<KeyCode>(arg, true)); break;
				case "mouse": Input.click(int.Parse(arg)); EngineLoop.frame(); break;
				case "look": Input.look(float.Parse(arg.Split(' ')[0]), float.Parse(arg.Split(' ')[1])); break;
				case "click": click(arg); break;
				case "set": set(arg); break;
				// Counts from 1 because the frame after the switch makes up the last one. Wait 1
				// runs 59 frames here plus 1, which is 60; wait 0.5 runs 29 plus 1, which is 30,
				// each about 16 ms apart.
				case "wait":
					for (int i = 1; i < float.Parse(arg) * 60; i++)
					{
						EngineLoop.frame();
						Thread.Sleep(1000 / 60);
					}
					break;
				case "screen": EngineLoop.frame(); Console.Write(screen()); return true;
				case "": break;
				default: Console.WriteLine("unknown command: " + words[0]); return true;
			}
		}
		catch (FormatException e)
		{
			// Number parsers and bool.Parse throw FormatException, while Enum.Parse throws
			// ArgumentException on an unknown key name. Both are reported, and the frame still
			// runs.
			Console.WriteLine("bad argument for " + words[0] + ": " + e.Message);
		}
		catch (ArgumentException e)
		{
			Console.WriteLine("bad argument for " + words[0] + ": " + e.Message);
		}
		EngineLoop.frame();
		return true;
	}

	/// <summary>
	/// Depth first, a parent before its children. A hidden or display-none element cuts off its
	/// whole subtree, so nothing inside a hidden panel prints or matches.
	/// </summary>
	static IEnumerable<(VisualElement element, int depth)> visible(VisualElement element, int depth)
	{
		if (element.style.display == DisplayStyle.None || !element.visible)
			yield break;
		yield return (element, depth);
		foreach (VisualElement child in element.Children())
			foreach (var shown in visible(child, depth + 1))
				yield return shown;
	}

	static IEnumerable<(VisualElement element, int depth)> visibleElements()
	{
		return Object.FindObjectsOfType<UIDocument>().OrderBy(d => d.sortingOrder).SelectMany(d => visible(d.rootVisualElement, 0));
	}

	static string label(VisualElement element)
	{
		// Button and Label derive from TextElement, so a button matches by its text.
		return element switch
		{
			TextElement text => text.text,
			Toggle toggle => toggle.text,
			TextField field => field.label,
			_ => null,
		};
	}

	static VisualElement find(string text)
	{
		// The first visible element in screen order whose name or label equals the text; null when
		// none does.
		return visibleElements().Select(e => e.element).FirstOrDefault(e => e.name == text || label(e) == text);
	}

	static void click(string text)
	{
		// MainMenu.menuButton acts on MouseUpEvent, so sending one works as a click. Hidden
		// elements are never found, so they can't be clicked.
		VisualElement element = find(text);
		if (element == null)
			Console.WriteLine("nothing to click: " + text);
		else
			element.SendEvent(new MouseUpEvent());
	}

	/// <summary>"set NAME VALUE": NAME may hold spaces, so the longest name that matches wins.</summary>
	static void set(string arg)
	{
		// Tries the whole argument as a name with an empty value, then each shorter prefix ending
		// before a space, the rest being the value. For "Server address host" that is "Server
		// address host" = "", then "Server address" = "host", then "Server" = "address host".
		// LastIndexOf gives -1 when no space is left, which ends the loop.
		for (int split = arg.Length; split > 0; split = arg.LastIndexOf(' ', split - 1))
		{
			string value = split < arg.Length ? arg.Substring(split + 1) : "";
			// A match of any other element type falls through to the next shorter name.
			switch (find(arg.Substring(0, split)))
			{
				// bool.Parse accepts only true or false, in any case; anything else throws
				// FormatException, which run reports.
				case Toggle toggle: toggle.value = bool.Parse(value); return;
				case TextField field: field.value = value; return;
				case DropdownField dropdown: dropdown.value = value; return;
			}
		}
		// Also reached on an empty argument, where the loop never runs.
		Console.WriteLine("nothing to set: " + arg);
	}

	static string describe(VisualElement element)
	{
		string disabled = element.enabledInHierarchy ? "" : " (disabled)";
		// Button must come before TextElement because a Button is one. A text element with empty
		// text gives null and is left off the screen.
		return element switch
		{
			Button button => "[" + button.text + "]" + disabled,
			TextElement text => string.IsNullOrEmpty(text.text) ? null : text.text,
			Toggle toggle => "[" + (toggle.value ? "x" : " ") + "] " + toggle.text + disabled,
			TextField field => (field.label ?? field.name) + ": [" + field.value + "]",
			DropdownField dropdown => dropdown.name + ": <" + dropdown.value + "> of " + string.Join(" | ", dropdown.choices),
			Image image => image.sprite ? "<" + image.sprite.name + ">" : null,
			_ => null,
		};
	}

	public static string screen()
	{
		var text = new StringBuilder();
		foreach (var (element, depth) in visibleElements())
		{
			string shown = describe(element);
			if (shown != null)
				text.AppendLine(new string(' ', depth * 2) + shown.Replace("\n", "\n" + new string(' ', depth * 2)));
		}
		FirstPersonController player = Object.FindFirstObjectByType<FirstPersonController>();
		GameObject target = player.lookedAt;
		// Adds the material name of each active MeshRenderer under the looked-at object; for the
		// research node trigger, that is its Light child.
		string lights = target ? string.Concat(target.transform.GetComponentsInChildren<MeshRenderer>(false).Select(r => ", light: " + r.material?.name)) : "";
		text.AppendLine($"player at {player.transform.position}, looking at {(target ? target.name : "nothing")}{lights}");
		return text.ToString();
	}
}
