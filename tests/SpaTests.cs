/*
 * Plays the spa up to a chosen step of Play.Spa, then drives that step's tool with drag commands.
 * The tests check the logged sounds and particles, the alpha and fill values reached part way
 * through, and the finish. At the finish the tool is greyed and disabled, and the next tool gets
 * its collider, white colour and gesture.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SpaTests
{
	static Collider Collider(Game game, string path) { return game.Find(path).GetComponent<Collider>(); }

	[Fact]
	public void SoapFoamBuildsThenHandsOnToTheShower()
	{
		Game game = new Game();
		game.SpaUpTo(1);

		// A 100 drag is part of the 260 that Play.Spa uses to finish. It gives foam alpha 0.4 and
		// progress 0.45, and it hides the gesture hint.
		string pressed = game.Run("drag Soap Face 100");
		Assert.Contains("sound: play soapSound\nparticles: Bubbles on\n", pressed);
		Assert.Equal(0.4f, game.Texture("Foam").alpha, 3);
		Assert.Equal(0.45f, game.Texture("Progress").fillAmount, 3);
		Assert.False(game.Find("SoapGesture").activeSelf);

		// The extra 160 brings the total to 260, which completes the step. Progress resets to 0,
		// and the soap turns grey and slides off.
		string done = game.Run("drag Soap Face 160");
		Assert.Contains("particles: Bubbles off\nparticles: ShineParticles emit\nsound: stop soapSound\n", done);
		Assert.Equal(0, game.Texture("Progress").fillAmount);
		Assert.False(Collider(game, "Soap").enabled);
		Assert.False(game.Find("Soap").GetComponent<UIDragObject>().enabled);
		Assert.True(Collider(game, "Shower").enabled);
		Assert.Equal("white", game.Texture("Shower").color.ToString());
		Assert.True(game.Find("ShowerGesture").activeSelf);
		Assert.True(game.Find("Soap").GetComponent<TweenPosition>().enabled);
		// Once its step is done, the soap refuses further drags.
		Assert.Contains("Soap can't be dragged", game.Run("drag Soap Face 1"));
	}

	[Fact]
	public void GreyedToolCannotBeDraggedBeforeItsTurn()
	{
		Game game = new Game();
		game.SpaUpTo(1);

		// Tools not yet in turn refuse with exactly one line. The towel is reported as hidden
		// instead.
		foreach (string tool in new[] { "Shower", "Pimple", "Plucker" })
			Assert.Equal(tool + " can't be dragged\n", game.Run("drag " + tool + " Face 5"));
		Assert.Equal("Towel is hidden\n", game.Run("drag Towel Drops 5"));
		// Refused drags leave the foam untouched.
		Assert.Equal(0, game.Texture("Foam").alpha);
	}

	[Fact]
	public void ShowerWashesOnlyWhilePressedThenHandsOnTheTowel()
	{
		Game game = new Game();
		game.SpaUpTo(2);
		GameObject shower = game.Find("Shower");

		// A trigger contact without a drag leaves the drops at 0, so washing happens only while
		// the shower is pressed.
		shower.SendMessage("OnTriggerStay", Collider(game, "Face"));
		Assert.Equal(0, game.Texture("Drops").alpha);

		game.Run("drag Shower Face 100");
		// After 100, drops reach 0.4, the old mask falls to 0.5 and the dirt falls to 0.45.
		Assert.Equal(0.4f, game.Texture("Drops").alpha, 3);
		Assert.Equal(0.5f, game.Texture("OldMask").alpha, 3);
		Assert.Equal(0.45f, game.Texture("Dirt").alpha, 3);

		// The 0.5 s wait lets the delayed finish effects appear.
		string done = game.Run("drag Shower Face 160", "wait 0.5");
		Assert.Contains("particles: Water off\nsound: stop showerSound\nparticles: ShineParticles emit\n", done);
		Assert.False(game.Find("OldMask").activeSelf);
		Assert.False(Collider(game, "Shower").enabled);
		Assert.Equal("gray", game.Texture("Shower").color.ToString());
		Assert.True(game.Find("Towel").activeSelf);
		Assert.True(game.Find("Towel").GetComponent<ToolController>().enabled);
		// The towel is shown at local x 300, enabled and ready to drag.
		Assert.Equal(300, game.Find("Towel").transform.localPosition.x);
	}

	[Fact]
	public void TowelDriesTheDropsThenShowsThePimpleGesture()
	{
		Game game = new Game();
		game.SpaUpTo(3);

		string partly = game.Run("drag Towel Drops 100");
		// A partial towel drag logs the sound starting and then stopping.
		Assert.Equal("sound: play towelSound\nsound: stop towelSound\n", partly);
		// After 100, the drops fall to 0.6 and the towel keeps its normal texture.
		Assert.Equal(0.6f, game.Texture("Drops").alpha, 3);
		Assert.Equal("Towel", game.Texture("Towel").mainTexture.name);

		game.Run("drag Towel Drops 160");
		Assert.False(game.Find("Drops").activeSelf);
		Assert.True(game.Find("PimpleGesture").activeSelf);
		Assert.False(Collider(game, "Towel").enabled);
		Assert.True(Collider(game, "Pimple").enabled);
		Assert.Equal("white", game.Texture("Pimple").color.ToString());
	}

	[Fact]
	public void FivePimplesEndTheStepAndResetTheCounter()
	{
		Game game = new Game();
		game.SpaUpTo(4);

		// Two of five pimples give a counter of 2 and progress 0.4, which is 0.2 per pimple. A
		// popped pimple is hidden and refuses a second drag.
		game.Run("drag Pimple Pimple1 1", "drag Pimple Pimple2 1");
		Assert.False(game.Find("Pimple1").activeSelf);
		Assert.Equal(0.4f, game.Texture("Progress").fillAmount, 3);
		Assert.Equal(2, GameManager.Instance.pimpleCounter);
		Assert.Equal("Pimple1 is hidden\n", game.Run("drag Pimple Pimple1 1"));

		game.Run("drag Pimple Pimple3 1", "drag Pimple Pimple4 1", "drag Pimple Pimple5 1");
		// The fifth pimple ends the step and resets the counter to 0, so a later spa starts
		// counting afresh.
		Assert.Equal(0, GameManager.Instance.pimpleCounter);
		Assert.Equal(0, game.Texture("Progress").fillAmount);
		Assert.False(Collider(game, "Pimple").enabled);
		Assert.True(game.Find("Mask").activeSelf);
	}

	[Fact]
	public void FaceMaskBuildsAndEndsTheStepOnce()
	{
		Game game = new Game();
		game.SpaUpTo(5);

		game.Run("drag Mask FaceMask 100");
		Assert.Equal(0.4f, game.Texture("FaceMask").alpha, 3);

		string done = game.Run("drag Mask FaceMask 200");
		// A drag of 200 on top of 100 reaches 300, past the finish, yet the sparkle is logged only
		// once.
		Assert.Single(done.Split("\n"), l => l == "particles: ShineParticles emit");
		Assert.False(game.Find("Mask").activeSelf);
		Assert.True(Collider(game, "Plucker").enabled);
		Assert.True(game.Find("PluckerGesture").activeSelf);
	}

	[Fact]
	public void FiveHairsEndThePluckingAndShowNext()
	{
		Game game = new Game();
		game.SpaUpTo(6);

		game.Run("drag Plucker Hair1 1");
		// Only the plucked hair gets gravity, so it falls while the others stay put.
		Assert.True(game.Find("Hair1").GetComponent<Rigidbody>().useGravity);
		Assert.False(game.Find("Hair2").GetComponent<Rigidbody>().useGravity);

		game.Run("drag Plucker Hair2 1", "drag Plucker Hair3 1", "drag Plucker Hair4 1", "drag Plucker Hair5 1");
		Assert.True(game.Find("Next").activeSelf);
		Assert.False(Collider(game, "Plucker").enabled);
		// The last hair stays visible for a moment and is hidden after a 1 s wait.
		Assert.True(game.Find("Hair5").activeSelf);
		game.Run("wait 1");
		Assert.False(game.Find("Hair5").activeSelf);

		// Next opens the make-over panel on top of the spa.
		Assert.Contains("panels: MainMenu > SelectionScene > SpaPanel > MakeoverPanel\n", game.Run("tap OnNextButtonCLicked Next"));
	}
}
