/*
 * Drives the game from typed commands. The constructor builds the scene and records the opening
 * output. Execute splits one command, runs it through Tap, Drag, a timed wait, a listing or the
 * pause calls, and returns all that was written to the console meanwhile. Capture swaps
 * Console.Out for a buffer around each action. Stack appends the bottom-to-top panel names only
 * when they differ from the last report, which is kept in shownStack. Taps go to Top, the last
 * child of the navigation controller, and paths are looked up under it, so every path is relative
 * to the newest panel.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays Unity's part: builds the scene, runs the player loop, and plays the player's finger from
/// typed commands. Each command gives back what the stand-ins printed, and the stack of panels when
/// it changed.
/// </summary>
public class Game
{
	/// <summary>
	/// The last panels line reported; it starts null, so the first Stack call always reports.
	/// </summary>
	string shownStack;

	public string Startup { get; }

	public Game()
	{
		// The output order is what the build and first advance print, then the panels line, then a
		// listing of the top panel; NewScene comes before Build, and the advance before Stack and
		// Show read the navigation stack.
		Startup = Capture(() =>
		{
			PlayerLoop.NewScene();
			Scene.Build();
			PlayerLoop.Advance(0);
		}) + Stack() + Capture(Show);
	}

	/// <summary>The panel on top of the navigation stack.</summary>
	public GameObject Top
	{
		get
		{
			// PushPanel parents each new instance here in push order, so the last child is the
			// newest panel; this needs at least one panel on the stack.
			Transform nav = GameNavigationController.Instance.transform;
			return nav.GetChild(nav.childCount - 1).gameObject;
		}
	}

	public GameObject Find(string path)
	{
		// The path is slash-separated below the top panel, as Show prints it, e.g. "Characters/0";
		// a path that matches nothing gives null.
		Transform found = Top.transform.Find(path);
		return found == null ? null : found.gameObject;
	}

	public string Execute(string line)
	{
		// Runs of spaces collapse; a blank line returns nothing, not even a panels line.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		return Capture(() =>
		{
			// Only bad numbers and missing words (e.g. "tap" with no method name) are reported;
			// any other exception leaves Execute, and Capture still restores the console.
			try
			{
				Run(words);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("can't follow: " + line);
			}
		}) + Stack();
	}

	void Run(string[] words)
	{
		switch (words[0])
		{
			case "tap": Tap(words[1], words.Length > 2 ? words[2] : null); break;
			// The invariant culture makes "0.5" parse the same in every locale.
			case "wait": PlayerLoop.Advance(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
			case "show": Show(); break;
			case "drag": Drag(words[1], words[2], int.Parse(words[3])); break;
			case "pause": GameManager.Instance.PauseGame(); break;
			case "unpause": GameManager.Instance.UnPauseGame(); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}

	/// <summary>Calls the top panel's handler as an NGUI button does; a button passes itself.</summary>
	void Tap(string method, string path)
	{
		// With no path the handler gets null; when a path is given but Reachable rejects it, the
		// tap stops after its message.
		GameObject button = path == null ? null : Reachable(path);
		if (path != null && button == null)
			return;
		UIButton uiButton = button == null ? null : button.GetComponent<UIButton>();
		if (uiButton != null && !uiButton.isEnabled)
		{
			Console.WriteLine(path + " is disabled");
			return;
		}
		// The message goes to the top panel, not to the button, so the method must be on the
		// panel's script; the advance afterwards lets a frame run before Stack reads the panels.
		Top.SendMessage(method, button);
		PlayerLoop.Advance(0);
	}

	GameObject Reachable(string path)
	{
		// Gives the object only when it exists and is active in the hierarchy, so a child of a
		// hidden parent counts as hidden.
		GameObject found = Find(path);
		if (found == null)
			Console.WriteLine("no object " + path);
		else if (!found.activeInHierarchy)
			Console.WriteLine(path + " is hidden");
		else
			return found;
		return null;
	}

	/// <summary>
	/// Presses the tool, holds it over the target for the given number of physics steps, then lets
	/// go, as the finger and the physics engine do.
	/// </summary>
	void Drag(string toolPath, string targetPath, int steps)
	{
		// The target is looked up only when the tool was found, so a missing tool prints one
		// message.
		GameObject tool = Reachable(toolPath), target = tool == null ? null : Reachable(targetPath);
		if (target == null)
			return;
		Collider toolCollider = tool.GetComponent<Collider>(), targetCollider = target.GetComponent<Collider>();
		if (toolCollider == null || !toolCollider.enabled)
		{
			Console.WriteLine(toolPath + " can't be dragged");
			return;
		}
		// Rechecked at every step, since handlers may hide the tool or target or switch colliders
		// off mid-drag; a target without a collider never touches, yet press and release are still
		// sent.
		Func<bool> touching = () => tool.activeInHierarchy && toolCollider.enabled && target.activeInHierarchy
			&& targetCollider != null && targetCollider.enabled;
		// Null for a tool PressHandler doesn't know, and then no pressed or released message is
		// sent.
		string handler = Scene.PressHandler(tool);
		tool.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		if (handler != null)
			tool.SendMessage("On" + handler + "Pressed");
		// For steps = 3 with contact throughout, the messages are OnPress true, the pressed
		// handler, OnTriggerEnter, three fixed steps each followed by OnTriggerStay,
		// OnTriggerExit, the released handler and OnPress false; once contact ends the loop stops
		// and no exit is sent, and with steps = 0 Enter is followed at once by Exit.
		if (touching())
			tool.SendMessage("OnTriggerEnter", targetCollider, SendMessageOptions.DontRequireReceiver);
		for (int i = 0; i < steps && touching(); i++)
		{
			PlayerLoop.Advance(PlayerLoop.FixedStep);
			if (touching())
				tool.SendMessage("OnTriggerStay", targetCollider, SendMessageOptions.DontRequireReceiver);
		}
		if (touching())
			tool.SendMessage("OnTriggerExit", targetCollider, SendMessageOptions.DontRequireReceiver);
		if (handler != null)
			tool.SendMessage("On" + handler + "Released");
		tool.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		PlayerLoop.Advance(0);
	}

	/// <summary>Prints the top panel's active objects with what they show.</summary>
	void Show()
	{
		Console.WriteLine(Name(Top) + ":");
		foreach (Transform child in Top.transform)
			Show(child, child.gameObject.name);
	}

	void Show(Transform t, string path)
	{
		// An object with activeSelf false is skipped with its whole subtree.
		if (!t.gameObject.activeSelf)
			return;
		string line = "  " + path;
		UITexture texture = t.GetComponent<UITexture>();
		UIWidget widget = t.GetComponent<UIWidget>();
		// A UITexture is also a UIWidget, so a texture gets the widget details too; fill is
		// printed only when it is not 1, e.g. the spa's empty progress bar shows fill=0.
		if (texture != null)
			line += " texture=" + (texture.mainTexture ? texture.mainTexture.name : "none") + " " + texture.width + "x" + texture.height
				+ (texture.fillAmount != 1 ? " fill=" + Number(texture.fillAmount) : "");
		if (widget != null)
			line += (widget.alpha != 1 ? " alpha=" + Number(widget.alpha) : "") + (widget.color.ToString() != "white" ? " colour=" + widget.color : "");
		if (t.GetComponent<UILabel>() != null)
			line += " text=\"" + t.GetComponent<UILabel>().text + "\"";
		if (t.GetComponent<UIButton>() != null && !t.GetComponent<UIButton>().isEnabled)
			line += " disabled";
		if (t.GetComponent<Collider>() != null)
			line += " collider " + (t.GetComponent<Collider>().enabled ? "on" : "off");
		Console.WriteLine(line);
		foreach (Transform child in t)
			Show(child, path + "/" + child.gameObject.name);
	}

	/// <summary>
	/// Up to three decimals with no trailing zeros: 0.5 gives "0.5", 1/3 gives "0.333", 0 gives
	/// "0".
	/// </summary>
	static string Number(float f) { return f.ToString("0.###", CultureInfo.InvariantCulture); }

	/// <summary>
	/// Strips the (Clone) suffix that Instantiate gives copies, so a pushed Store panel prints as
	/// Store.
	/// </summary>
	static string Name(GameObject panel) { return panel.name.Replace("(Clone)", ""); }

	string Stack()
	{
		// Children in order, bottom to top, e.g. "MainMenu > Store"; an unchanged stack yields an
		// empty string, so only changes are printed.
		string stack = string.Join(" > ", GameNavigationController.Instance.transform.Cast<Transform>().Select(t => Name(t.gameObject)));
		if (stack == shownStack)
			return "";
		shownStack = stack;
		return "panels: " + stack + "\n";
	}

	static string Capture(Action action)
	{
		// The finally puts the old writer back even when the action throws, so later output still
		// reaches the real console.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
