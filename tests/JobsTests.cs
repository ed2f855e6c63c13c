/*
 * Starts the built Example.dll as a child dotnet process for each test. The test feeds it a script
 * of console commands, then asserts on the printed log and on the save file left in a temporary
 * data folder. run builds the arguments, turns semicolons into newlines, closes input and collects
 * all output. The helpers make data folders, build save JSON, count literal substrings and cut the
 * output into the blocks that each show prints, from a screen line to the next camera line. The
 * fixed seeds let a test know what a run will meet.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// each job through the example, as its own process with its own data folder
public class JobsTests
{
	/// <summary>
	/// Waits three frames, then clicks the start screen to begin a run; most tests start with this.
	/// </summary>
	const string Start = "frames 3;click StartUI(Clone)";
	/// <summary>
	/// The default ads address. With it, the launch test expects no AdPanel; passing null drops
	/// --ads entirely, and the self-promotion test then expects the panel.
	/// </summary>
	const string Closed = "http://127.0.0.1:1/";

	static string run(string data, int seed, string commands, string ads = Closed)
	{
		ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
		info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
		foreach (string a in new[] { "--data", data, "--seed", seed.ToString() }.Concat(ads == null ? new string[0] : new[] { "--ads", ads }))
			info.ArgumentList.Add(a);
		using Process p = Process.Start(info);
		p.StandardInput.Write(commands.Replace(";", "\n") + "\n");
		// Closing input marks the end of the script, so the program sees end of input after the
		// last command.
		p.StandardInput.Close();
		// Output is read to the end before WaitForExit, so a child that fills the output pipe
		// cannot block both processes.
		string output = p.StandardOutput.ReadToEnd();
		p.WaitForExit();
		return output;
	}

	static string newData(string save = null)
	{
		// Each call gives a fresh empty folder, so runs share a save only when a test passes the
		// same folder again.
		string data = Directory.CreateTempSubdirectory().FullName;
		// The file name GameManager.seve writes, as RulesTests checks.
		if (save != null)
			File.WriteAllText(Path.Combine(data, "Seve_U3d.txt"), save);
		return data;
	}

	/// <summary>
	/// Builds a save with 25 fishList entries, 1 for each listed fish, and the first listed fish as
	/// fishIndex: owning(0, 2) gives fishIndex 0 and [1,0,1,0,...]. With no arguments, fish[0]
	/// throws.
	/// </summary>
	static string owning(params int[] fish) =>
		"{\"allScore\":0,\"fishIndex\":" + fish[0] + ",\"overCount\":0,\"fishList\":[" + string.Join(",", Enumerable.Range(0, 25).Select(i => fish.Contains(i) ? 1 : 0)) + "]}";

	static string save(string data) => File.ReadAllText(Path.Combine(data, "Seve_U3d.txt"));
	/// <summary>
	/// Escaping makes the part literal; the count is of non-overlapping matches.
	/// </summary>
	static int count(string text, string part) => Regex.Matches(text, Regex.Escape(part)).Count;

	// what each show printed
	static string[] shows(string output) => Regex.Matches(output, @"(?ms)^screen\n.*?^camera [^\n]*").Select(m => m.Value).ToArray();

	static float[] fish(string show)
	{
		// Takes the first "fish (x, y" in a show block; if there is none, float.Parse of an empty
		// group throws FormatException.
		Match m = Regex.Match(show, @"fish \(([-\d.]+), ([-\d.]+)");
		return new[] { float.Parse(m.Groups[1].Value), float.Parse(m.Groups[2].Value) };
	}

	[Fact]
	public void LaunchWithoutAnAdReachesTheStartScreen()
	{
		// A save owning fish 3 and an unreachable ad list: the banner still shows, and the start
		// screen shows fish_3 with no ad panel.
		string output = run(newData(owning(3)), 1, "frames 3;show");
		Assert.Contains("AdMob banner smartBanner shown", output);
		string screen = shows(output).Single();
		Assert.Contains("StartUI(Clone) [button]", screen);
		Assert.Contains("Text \"Touch to start\"", screen);
		Assert.Contains("fish_3", screen);
		Assert.DoesNotContain("AdPanel", screen);
	}

	[Fact]
	public void AListWithOnlyADisabledEntryClosesTheAd()
	{
		string ads = Directory.CreateTempSubdirectory().FullName;
		File.WriteAllText(Path.Combine(ads, "sys_advertise.txt"), "key\timage\tlink\tenabled\nad_admob\tad_x.png\thttps://example.com/x\t0\n");
		// The folder is given as a file URI with a trailing slash, so sys_advertise.txt resolves
		// inside it; its only entry has enabled 0.
		string screen = shows(run(newData(), 1, "frames 3;show", new Uri(ads + "/").AbsoluteUri)).Single();
		Assert.Contains("StartUI(Clone) [button]", screen);
	}

	[Fact]
	public void SelfPromotionAdOpensItsLinkOrCloses()
	{
		// The first run clicks the ad image, which opens its link and leaves the start screen; the
		// second run clicks close, which opens nothing.
		string output = run(newData(), 1, "frames 3;show;click img;show", null);
		string[] screens = shows(output);
		Assert.Contains("AdPanel", screens[0]);
		Assert.Contains("img [button] sprite 8x4", screens[0]);
		Assert.Contains("OpenURL: https://example.com/fish-games", output);
		Assert.Contains("StartUI(Clone)", screens[1]);
		Assert.DoesNotContain("AdPanel", screens[1]);

		output = run(newData(), 1, "frames 3;click close;show", null);
		Assert.DoesNotContain("OpenURL", output);
		Assert.Contains("StartUI(Clone)", shows(output).Single());
	}

	[Fact]
	public void StartOpensTheHud()
	{
		string screen = shows(run(newData(), 1, Start + ";show")).Single();
		Assert.Contains("GameUI(Clone)", screen);
		Assert.Contains("Text \"0\"", screen);
		Assert.DoesNotContain("StartUI", screen);
	}

	[Fact]
	public void FishSwimsBobsAndJumpsOutOfTheWater()
	{
		// Both runs use seed 1 and the same first 35 frames, so before holds for both. The tapped
		// run rises above 1 within 26 frames, while the untapped run is below 0 after 28.
		string[] tapped = shows(run(newData(), 1, Start + ";frames 35;show;tap;frames 26;show"));
		string[] untapped = shows(run(newData(), 1, Start + ";frames 35;show;frames 28;show;frames 150;show"));
		float[] before = fish(tapped[0]), jumped = fish(tapped[1]), later = fish(untapped[2]);
		Assert.InRange(before[1], -1f, 0.5f);
		Assert.True(jumped[1] > 1, tapped[1]);
		Assert.True(fish(untapped[1])[1] < 0, untapped[1]);
		// x keeps growing through the tapped run and on to the later untapped frame; after 150
		// more frames the camera's x stays within 3 of the fish's.
		Assert.True(before[0] < jumped[0] && jumped[0] < later[0]);
		Assert.InRange(later[1], -2.5f, 2.5f);
		float camera = float.Parse(Regex.Match(untapped[2], @"camera \(([-\d.]+)").Groups[1].Value);
		Assert.InRange(camera - later[0], -3f, 3f);
	}

	[Fact]
	public void PassedBalloonsAndStarsScore()
	{
		// With seed 3 and one tap at frame 100, the run scores 4, three of those points with a
		// star_boom sound and Boom particles; the over screen then shows 4 as both best and new
		// score.
		string output = run(newData(), 3, Start + ";frames 100;tap;frames 400;show;frames 600;show");
		string[] screens = shows(output);
		Assert.Equal(3, count(output, "Audio star_boom"));
		Assert.Equal(3, count(output, "Particles Boom(Clone) play"));
		Assert.Contains("Text \"4\"", screens[0]);
		Assert.Contains("BestScore \"4\"", screens[1]);
		Assert.Contains("NewScore \"4\"", screens[1]);
	}

	[Fact]
	public void HittingABalloonEndsTheRun()
	{
		string data = newData();
		string output = run(data, 1, Start + ";frames 400;show");
		// IndexOf gives -1 for a missing line, so these comparisons also fail when any expected
		// line is absent. The order checked is dead audio, then balloon particles, then the splash
		// and dead_boom.
		int dead = output.IndexOf("Audio dead\n"), boom = output.IndexOf("Particles ballBoomPart");
		Assert.True(dead > 0 && dead < boom);
		Assert.True(boom < output.IndexOf("Particles WaterSplash(Clone)") && boom < output.IndexOf("Audio dead_boom"));
		string screen = shows(output).Single();
		Assert.Contains("OverUI(Clone)", screen);
		Assert.Contains("NewScore \"0\"", screen);
		Assert.Contains("BestScore \"0\"", screen);
		Assert.DoesNotContain("RewardButton", screen);
		// The first over saves overCount 1 with no reward button. The second run reuses the
		// folder: overCount becomes 2, the save lists fish 1 as owned, and the reward button shows
		// fish_1.
		Assert.Contains("\"overCount\":1", save(data));

		screen = shows(run(data, 1, Start + ";frames 500;show")).Single();
		Assert.Contains("RewardButton [button]\n    Image sprite=fish_1", screen);
		Assert.Contains("\"overCount\":2,\"fishList\":[1,1,0", save(data));
	}

	[Fact]
	public void ResetShowsTheStartScreenForANewRun()
	{
		string[] screens = shows(run(newData(), 1, Start + ";frames 400;click ResetButton;show;click StartUI(Clone);show;frames 500;show"));
		Assert.Contains("StartUI(Clone)", screens[0]);
		Assert.DoesNotContain("OverUI", screens[0]);
		// After reset, the fish's x is back between 0 and 0.1.
		Assert.InRange(fish(screens[0])[0], 0f, 0.1f);
		Assert.Contains("GameUI(Clone)", screens[1]);
		Assert.Contains("Text \"0\"", screens[1]);
		Assert.Contains("OverUI(Clone)", screens[2]);
	}

	[Fact]
	public void RewardPulsesThenUnlocksAFish()
	{
		string data = newData();
		string[] screens = shows(run(data, 1, Start + ";frames 400;click ResetButton;click StartUI(Clone);frames 500;click RewardButton;frames 20;show;frames 40;show"));
		Assert.Contains("OverUI(Clone)", screens[0]);
		// Twenty frames after the click, the button's scale x reads 0.something. Forty frames
		// later, the start screen is back and the save's list holds three 1 entries.
		Assert.Matches(@"RewardButton \[button\] scale \(0\.\d\d", screens[0]);
		Assert.Contains("StartUI(Clone)", screens[1]);
		Assert.Equal(3, count(Regex.Match(save(data), @"\[.*\]").Value, "1"));
	}

	[Fact]
	public void EachOverScreenShowsOneInterstitial()
	{
		string output = run(newData(), 1, Start + ";frames 400;click ResetButton;click StartUI(Clone);frames 500");
		// Two over screens give two requests and two displays, counted from the AdMob stub's log
		// lines.
		Assert.Equal(2, count(output, "AdMob interstitial requested"));
		Assert.Equal(2, count(output, "AdMob interstitial displayed"));
	}

	[Fact]
	public void FishSelectionScrollsAndChoosesAnOwnedFish()
	{
		string data = newData(owning(0, 2));
		// Owning fish 0 and 2, the list holds 25 items, two of them owned clones. Dragging -300
		// lands near fish_4, which is not owned, so PlayButton is hidden. Large drags stop at
		// fish_24 or fish_0. Dragging -150 then -100 reaches an owned fish; closing keeps fish_0,
		// while Play picks fish_2 and saves fishIndex 2.
		string output = run(data, 3, "frames 3;click FishButton;show;drag -300;frames 30;show;drag -5000;show;drag 5000;show;"
			+ "drag -150;drag -100;show;click CloseButton;show;click FishButton;drag -150;drag -100;click PlayButton;show");
		string[] s = shows(output);
		Assert.Equal(25, count(s[0], "FishItem"));
		Assert.Equal(2, count(s[0], "FishItem1(Clone)"));
		Assert.Contains("PlayButton", s[0]);
		Assert.Matches(@"fish_4 1x1 at \(-?\d\.\d\d, 9", s[1]);
		Assert.DoesNotContain("PlayButton", s[1]);
		Assert.Contains("fish_24 1x1 at (0.00, 100.00)", s[2]);
		Assert.Contains("fish_0 1x1 at (0.00, 100.00)", s[3]);
		Assert.Contains("PlayButton", s[4]);
		Assert.Contains("StartUI(Clone)", s[5]);
		Assert.Contains(") fish_0", s[5]);
		Assert.Contains("StartUI(Clone)", s[6]);
		Assert.Contains(") fish_2", s[6]);
		Assert.Contains("\"fishIndex\":2", save(data));
	}

	[Fact]
	public void ProgressIsReadBackInTheNextRun()
	{
		string data = newData();
		// The first run scores 4 and ends once; the second run, on the same folder, prints those
		// values on load and shows best score 4 with the reward button.
		run(data, 3, Start + ";frames 100;tap;frames 1000");
		string output = run(data, 1, Start + ";frames 400;show");
		Assert.Contains("load:{\"allScore\":4,\"fishIndex\":0,\"overCount\":1", output);
		string screen = shows(output).Single();
		Assert.Contains("BestScore \"4\"", screen);
		Assert.Contains("RewardButton", screen);
	}

	[Fact]
	public void ClipsPlayThroughTheAudioSource()
	{
		string output = run(newData(), 3, Start + ";frames 100;tap;frames 1000;click ResetButton;click FishButton;click CloseButton;click StartUI(Clone);frames 500");
		// The trailing newline keeps "dead" from also counting the "dead_boom" lines.
		foreach (string clip in new[] { "btn_on", "star_boom", "dead", "dead_boom" })
			Assert.True(count(output, "Audio " + clip + "\n") >= 2, clip);
	}
}
