using System.Collections.Generic;
using System.IO;
using BelnoBex;
using SlideshowEngine;
using Xunit;

namespace Gartelix.Tests
{
	/// <summary>
	/// The screen saver (005) and the photo player (008) are WPF and do not run here; these run what
	/// of them needs no WPF: the themes they ship and the player's scenario playback.
	/// </summary>
	public class WpfPartsTests
	{
		static string ThemeFile {
			get { return Path.Combine(TestPaths.Root, "008_BelnoBex", "src", "SlideshowEngine", "Themes", "DefaultScenarios.xml"); }
		}

		static ScenarioPlayback Playback (string motionFile, string scenarioName)
		{
			using (Stream builtIn = typeof(ScenarioPlayback).Assembly.GetManifestResourceStream("SlideshowEngine.DefaultScenarios.xml"))
				return new ScenarioPlayback(builtIn, motionFile, scenarioName);
		}

		[Fact]
		public void BuiltInThemesParseAndResolve ()
		{
			ScenarioParser parser = new ScenarioParser();
			Assert.True(parser.LoadScenarioFile(ThemeFile));
			// The screen saver's EmbeddedTheme1/2 and its default ScenarioName.
			foreach (string name in new[] { "Stylish", "Simple" }) {
				Assert.NotEmpty(parser.scenarios[name].sequencesets);
				foreach (string sequenceset in parser.scenarios[name].sequencesets)
					foreach (string motion in parser.sequencesets[sequenceset].motions)
						Assert.True(parser.motions[motion].length > 0);
			}
		}

		[Fact]
		public void PlayerPlaysTheScenarioOverTheFolderPhotos ()
		{
			ScenarioPlayback playback = Playback(null, "Simple");
			Motion fade = Assert.Single(playback.Motions);
			Assert.Equal(0.0, ScenarioPlayback.StateAt(fade.primitives[0], 0).Opacity);
			Assert.Equal(1.0, ScenarioPlayback.StateAt(fade.primitives[0], 60).Opacity);
			Assert.Equal(105.0, ScenarioPlayback.StateAt(Playback(null, null).Motions[0].primitives[0], 90).Size);

			string dir = TestPaths.NewTempDir();
			Directory.CreateDirectory(Path.Combine(dir, "sub"));
			File.WriteAllText(Path.Combine(dir, "a.jpg"), "");
			File.WriteAllText(Path.Combine(dir, "notes.txt"), "");
			File.WriteAllText(Path.Combine(dir, "sub", "b.PNG"), "");
			Assert.Equal(2, ScenarioPlayback.FindImages(dir, true).Count);
			Assert.Equal(new List<string> { Path.Combine(dir, "a.jpg") }, ScenarioPlayback.FindImages(dir, false));
		}

		[Fact]
		public void ThemeFileIsPlayedWhenItHoldsTheScenarioElseTheBuiltInOne ()
		{
			string dir = TestPaths.NewTempDir();
			string good = Path.Combine(dir, "mine.xml");
			File.WriteAllText(good, "<Gartelix><scenario name='Mine'><sequenceset value='S'/></scenario>" +
				"<sequenceset name='S'><motion value='M'/></sequenceset><motion name='M' length='30'/></Gartelix>");
			string malformed = Path.Combine(dir, "broken.xml");
			File.WriteAllText(malformed, "<Gartelix><scenario name='Mine'>");

			ScenarioPlayback mine = Playback(good, null);
			Assert.Equal("Mine", mine.ScenarioName);
			Assert.Equal("M", Assert.Single(mine.Motions).motionName);

			ScenarioPlayback fallback = Playback(malformed, "Mine");
			Assert.Equal("Stylish", fallback.ScenarioName);
			Assert.Equal(3, fallback.Motions.Count);
		}
	}
}
