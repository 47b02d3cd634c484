using System.Linq;
using UnityEngine;

/// <summary>Plays typed commands through the example, as a person at the start command would.</summary>
public static class Play
{
	/// <summary>The spa as a person plays it, one tool a group of commands, from the main menu.</summary>
	public static readonly string[][] Spa =
	{
		new[] { "tap OnPlayButtonClicked", "tap OnCharacterSelection Characters/0" },
		new[] { "drag Soap Face 260" },
		new[] { "drag Shower Face 260", "wait 1" },
		new[] { "drag Towel Drops 260" },
		Enumerable.Range(1, 5).Select(i => "drag Pimple Pimple" + i + " 1").ToArray(),
		new[] { "drag Mask FaceMask 260" },
		Enumerable.Range(1, 5).Select(i => "drag Plucker Hair" + i + " 1").ToArray(),
	};

	public static string Run(this Game game, params string[] lines)
	{
		return string.Concat(lines.Select(game.Execute));
	}

	/// <summary>Plays the spa up to (not including) the given step of Spa.</summary>
	public static string SpaUpTo(this Game game, int step)
	{
		return game.Run(Spa.Take(step).SelectMany(s => s).ToArray());
	}

	/// <summary>From a new game to the make-over, through the whole spa.</summary>
	public static string ToMakeOver(this Game game)
	{
		return game.SpaUpTo(Spa.Length) + game.Run("tap OnNextButtonCLicked Next");
	}

	public static UITexture Texture(this Game game, string path)
	{
		return game.Find(path).GetComponent<UITexture>();
	}

	public static string Panel(this Game game)
	{
		return game.Top.name.Replace("(Clone)", "");
	}
}
