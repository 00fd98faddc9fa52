/*
 * Checks the game through Program. Some tests pass argument words to Main and match the captured
 * console output with regular expressions. Others load one level directly and step the frame loop
 * for set times before reading objects. Engine, Time and Console state is static and carries from
 * test to test, so each helper begins with Program.Start.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests {
	static string Start(params string[] words) {
		// The console stays redirected to this writer after the method returns.
		var output = new StringWriter();
		Console.SetOut(output);
		Program.Main(words);
		return output.ToString();
	}

	static void Load(string level) {
		// LoadLevel only records the name; the single Frame does the load and runs the new
		// scripts' Start.
		Program.Start();
		Application.LoadLevel(level);
		Engine.Frame();
	}

	[Fact]
	public void SplashscreenLoadsNextLevelAfterItsDelay() {
		Load("splash");
		// Load's frame plus 1.9 s is about 1.92 s, still before the 2 s delay. Another 0.2 s
		// reaches about 2.12 s.
		Engine.Run(1.9f);
		Assert.Equal("splash", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("logo", Application.loadedLevelName);

		Load("splash");
		// An empty next level leaves the splash in place.
		GameObject.Find("splash").GetComponent<Splashscreen>().nextLevel = "";
		Engine.Run(5);
		Assert.Equal("splash", Application.loadedLevelName);
	}

	[Fact]
	public void LogoShowsInnThenOuttThenMain() {
		Load("logo");
		splashscript logo = GameObject.Find("logo").GetComponent<splashscript>();
		Assert.True(logo.inn.activeSelf);
		Engine.Run(1);
		Assert.False(logo.inn.activeSelf);
		Engine.Run(1.4f);
		Assert.False(logo.outt.activeSelf);
		Engine.Run(0.2f);
		Assert.True(logo.outt.activeSelf);
		Engine.Run(0.9f);
		Assert.Equal("main", Application.loadedLevelName);
	}

	[Fact]
	public void MenuButtonsPulseAndLoadTheirLevels() {
		Program.Start();
		GameObject play = GameObject.Find("play");
		Program.Click(play);
		Assert.True(play.transform.localScale.x > 1);

		// The level name echoes the loaded string, so "Main" shows that lookup ignores case. The
		// last word, play, never runs because Main returns on quit. [^>]* skips the Setting lines.
		Assert.Matches("^level: main\n> play\nlevel: karakter\n> back\nlevel: main\n> setting\nlevel: Setting\n[^>]*"
			+ "> home\nlevel: Main\n> play\nlevel: karakter\n> laki\nlevel: content 1\n> right\nlevel: content 2\n"
			+ "> left\nlevel: content 1\n> home\nlevel: Main\n> exit\nquit\n$",
			Start("play", "back", "setting", "home", "play", "laki", "right", "left", "home", "exit", "play"));
	}

	[Fact]
	public void ChosenCharacterIllustratesThePrayer() {
		Assert.Matches("perempuan\nlevel: content 1\n> doa 1[^>]*illustrasi: cewek", Start("play", "perempuan", "doa 1"));
		Assert.Contains("illustrasi: cowok", Start("play", "laki", "doa 1"));
	}

	[Fact]
	public void EachDoaButtonOpensItsPrayer() {
		Assert.Matches("level: doa 3\n[^>]*title: title keluar kamar mandi", Start("play", "laki", "doa 3"));
		// doa 10 sits on content 2, so it is reached through right.
		Assert.Matches("level: doa 10\n[^>]*title: title sesudah makan", Start("play", "laki", "right", "doa 10"));
	}

	[Fact]
	public void PrayerScreenNarratesThenSwitchesBetweenArabicAndTranslation() {
		Assert.Matches("narasi[^>]*doa: arab bangun tidur[^>]*> mode-button[^>]*sound: click[^>]*doa: terjemahan bangun tidur[^>]*"
			+ "button doa[^>]*> sound[^>]*sound: terjemah bangun tidur[^>]*> mode-button[^>]*doa: arab[^>]*button terjemahan[^>]*"
			+ "> sound[^>]*sound: doa bangun tidur", Start("play", "laki", "doa 2", "mode-button", "sound", "mode-button", "sound"));

		Load("doa 2");
		AudioSource audio = GameObject.Find("DetailDoa").GetComponent<AudioSource>();
		Assert.True(audio.isPlaying && audio.clip.name == "narasi bangun tidur");
		Engine.Run(1.6f);
		// After the 1.5 s narration the clip becomes the prayer, but it has not been played.
		Assert.True(!audio.isPlaying && audio.clip.name == "doa bangun tidur");
	}

	[Fact]
	public void VolumeIsKeptAndPlayedAt() {
		Assert.Matches("(?s)volume: 0.75.*volume: 0.3.*volume: 0.3.*sound: doa bercermin at volume 0.3",
			Start("setting", "volume=0.3", "home", "setting", "home", "play", "laki", "doa 1", "sound"));
	}
}
