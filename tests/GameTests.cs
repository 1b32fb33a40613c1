/*
 * Drives the example host through each scene and checks what the scripts in src/ do by looking at
 * which renderers are enabled, what PlayerPrefs holds and what was printed. Run starts a fresh
 * scene with empty PlayerPrefs, and later Play.Step calls carry on in that same scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine is static: one scene and one set of PlayerPrefs.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Screen point 700,300 maps to world (5, 0), where the sponge sits: (700 − 400) × 10/600 = 5
	/// and (300 − 300) × 10/600 = 0.
	/// </summary>
	static readonly string[] Shampoo = { "move:shampoo-pos", "frames:20", "move:700,300", "frames:150" };
	/// <summary>
	/// Ten rounds of 15 frames over Jhag-1 and 15 back at the sponge's spot: 40 steps and 300
	/// frames.
	/// </summary>
	static readonly string[] Scrub = Enumerable.Repeat (new[] { "move:Jhag-1", "frames:15", "move:700,300", "frames:15" }, 10).SelectMany (s => s).ToArray ();

	/// <summary>
	/// Replaced on each Run, so it holds only that run's output and the output of any later
	/// Play.Step calls.
	/// </summary>
	static StringWriter output;

	// Runs the example program on a scene with fresh PlayerPrefs; what it prints goes to output.
	static void Run (params string[] args) {
		// PlayerPrefs is static, so keys such as Ribbon or Jhag would otherwise carry over from an
		// earlier test.
		PlayerPrefs.saved.Clear ();
		Console.SetOut (output = new StringWriter ());
		Play.Main (args);
	}

	/// <summary>
	/// Throws if no object has the name, because Find then returns null.
	/// </summary>
	static bool Shown (string name) => GameObject.Find (name).renderer.enabled;

	[Fact]
	public void RibbonRoomShowsSavedChoicesSelectsARibbonAndGoesToTheToyRoom () {
		// Prefs set as steps are in place before the first frame runs the scripts' Start.
		Run ("ribbonroom", "Cap=2", "Optic=3", "frames:1", "click:btnRibbon4");
		Assert.True (Shown ("cap2") && Shown ("optic3") && Shown ("ribbon4") && Shown ("message4") && Shown ("btnNext") && Shown ("puppy2a"));
		Assert.False (Shown ("cap1") || Shown ("optic1") || Shown ("ribbon1") || Shown ("message1") || Shown ("puppy1a"));
		Assert.Equal ("4", PlayerPrefs.GetString ("Ribbon"));

		Play.Step ("click:btnNext");
		Play.Step ("frames:20");
		Assert.Contains ("Application.LoadLevel: kittyToy", output.ToString ());
		Assert.Contains ("AudioSource.Play", output.ToString ());
		// The room's clip lasts 0.3 s, which is 15 frames of 0.02 s, so it has stopped within the
		// 20 frames before the level switch.
		Assert.DoesNotContain ("cut off", output.ToString ());
		Assert.Equal ("kittyToy", Play.scene);
	}

	[Fact]
	public void ToyRoomShowsSavedRibbonSelectsAToyAndEnds () {
		Run ("kittyToy", "Cap=2", "Optic=3", "Ribbon=4", "frames:1", "click:btnToy5", "click:btnNext", "frames:20");
		Assert.True (Shown ("ribbon4") && Shown ("cap2") && Shown ("toy5") && Shown ("message5") && Shown ("btnNext") && Shown ("puppy2a"));
		Assert.False (Shown ("ribbon1") || Shown ("toy1") || Shown ("message1") || Shown ("puppy1a"));
		Assert.Equal ("5", PlayerPrefs.GetString ("Toy"));
		Assert.Contains ("Application.LoadLevel: gameover", output.ToString ());
		Assert.DoesNotContain ("cut off", output.ToString ());
	}

	[Fact]
	public void ShampooSnapsOntoItsSlotAndBlowsTenBubbles () {
		// Five frames after the mouse leaves, the bottle is checked; the second Run then starts a
		// fresh bath.
		Run ("bath", "move:shampoo-pos", "frames:20", "move:700,300", "frames:5");
		Assert.Equal (GameObject.Find ("shampoo-pos").transform.position, GameObject.Find ("shampoo").transform.position);

		Run (new[] { "bath" }.Concat (Shampoo).ToArray ());
		Assert.Equal (10, GameObject.scene.Count (g => g.name == "bubble(Clone)"));
		Assert.Null (GameObject.Find ("shampoo-pos"));
		Assert.Null (GameObject.Find ("shampoo"));
		Assert.True (Shown ("btnSpongAnim"));
	}

	[Fact]
	public void SpongeStepsTheFoamToJhag10ThenStartsTheShower () {
		Run (new[] { "bath" }.Concat (Shampoo).Concat (Scrub).ToArray ());
		Assert.True (Shown ("Jhag-10") && Shown ("showerAnim"));
		Assert.DoesNotContain (Enumerable.Range (1, 9), i => Shown ("Jhag-" + i));
		Assert.Null (GameObject.Find ("sponge"));
	}

	[Fact]
	public void ShowerDropsRinseTheFoamDownToJhag1AndEndTheBath () {
		Run (new[] { "bath" }.Concat (Shampoo).Concat (Scrub).ToArray ());
		Assert.Equal (10, PlayerPrefs.GetInt ("Jhag"));
		int drops = 0;
		// drops is read before each frame, so it keeps the count from the frame before Jhag drops
		// below 10.
		for (int i = 0; i < 100 && PlayerPrefs.GetInt ("Jhag") == 10; i++) {
			drops = PlayerPrefs.GetInt ("drops");
			Play.Step ("frames:1");
		}
		Assert.Equal (29, drops);
		Assert.True (Shown ("Jhag-9") && !Shown ("Jhag-10"));

		Play.Step ("frames:400");
		Assert.True (Shown ("Jhag-1") && Shown ("btnNext") && Shown ("puppy2a"));
		Assert.False (Shown ("Jhag-9") || Shown ("puppy1a"));
		Assert.Null (GameObject.Find ("shower"));
		Assert.DoesNotContain (GameObject.scene, g => g.name == "drop(Clone)");
	}

	[Fact]
	public void PuppyTwoTakesTheBSprites () {
		foreach (var room in new[] { "ribbonroom", "kittyToy" }) {
			Run (room, "puppy=2", "Cap=2", "Optic=3", "Ribbon=4", "frames:1");
			Assert.True (Shown ("puppy1b") && !Shown ("puppy1a"));
			Play.Step ("click:" + (room == "ribbonroom" ? "btnRibbon1" : "btnToy1"));
			Assert.True (Shown ("puppy2b") && !Shown ("puppy1b") && !Shown ("puppy2a"));
		}
	}

	[Fact]
	public void TapOnEmptySpaceChangesNothing () {
		Run ("ribbonroom", "Cap=2", "Optic=3", "frames:1");
		var shown = Play.Shown ();
		// World point (0, 4.17) lies outside every collider box in the ribbon room.
		Play.Step ("click:400,550");
		Assert.Equal (shown, Play.Shown ());
		Assert.Equal ("", PlayerPrefs.GetString ("Ribbon"));
	}
}
