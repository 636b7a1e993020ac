using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using BelnoBex;

namespace SlideshowEngine
{
	/// <summary>
	/// What Window1 plays, without WPF: the chosen scenario's motions in order, the folder's photos,
	/// and where each primitive stands at a frame. Units are those of Themes/DefaultScenarios.xml:
	/// frames at 30 a second, pos and size in percent of the screen, opacity from 0 to 1.
	/// </summary>
	public class ScenarioPlayback
	{
		public const String DefaultScenarioName = "Stylish";
		public const int FramesPerSecond = 30;

		static readonly String[] imageExtensions = { ".jpg", ".jpeg", ".png", ".bmp", ".gif", ".tif", ".tiff" };

		/// <summary>The scenario that plays, after any fallback.</summary>
		public String ScenarioName;
		/// <summary>The scenario's motions, sequenceset by sequenceset; names that resolve to nothing are skipped.</summary>
		public List<Motion> Motions = new List<Motion>();

		/// <summary>
		/// A theme file (/m) is used when it loads and holds the scenario asked for, or any scenario
		/// when none is named; otherwise the built-in themes play, the named one or Stylish.
		/// </summary>
		public ScenarioPlayback( Stream builtInScenarios, String motionXMLFilePath, String scenarioName )
		{
			ScenarioParser parser = null;
			if ( !String.IsNullOrEmpty( motionXMLFilePath ) ) {
				ScenarioParser fileParser = new ScenarioParser();
				if ( fileParser.LoadScenarioFile( motionXMLFilePath ) ) {
					parser = fileParser;
					if ( String.IsNullOrEmpty( scenarioName ) ) {
						foreach ( String name in parser.scenarios.Keys ) {
							scenarioName = name;
							break;
						}
					}
				}
			}
			if ( parser == null || scenarioName == null || !parser.scenarios.ContainsKey( scenarioName ) ) {
				parser = new ScenarioParser();
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load( builtInScenarios );
				parser.ParseScenarioXMLDocument( doc );
				if ( scenarioName == null || !parser.scenarios.ContainsKey( scenarioName ) ) {
					scenarioName = DefaultScenarioName;
				}
			}
			ScenarioName = scenarioName;

			foreach ( String sequencesetName in parser.scenarios[scenarioName].sequencesets ) {
				Sequenceset sequenceset;
				if ( !parser.sequencesets.TryGetValue( sequencesetName, out sequenceset ) ) {
					continue;
				}
				foreach ( String motionName in sequenceset.motions ) {
					Motion motion;
					if ( parser.motions.TryGetValue( motionName, out motion ) && motion.length > 0 ) {
						Motions.Add( motion );
					}
				}
			}
		}

		/// <summary>
		/// The folder's image files in name order, with its subfolders unless /nr was given. A
		/// missing or unreadable folder gives an empty list.
		/// </summary>
		public static List<String> FindImages( String directory, bool isRecursiveSearch )
		{
			List<String> files = new List<String>();
			try {
				foreach ( String file in Directory.GetFiles( directory, "*", isRecursiveSearch ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly ) ) {
					if ( Array.IndexOf( imageExtensions, Path.GetExtension( file ).ToLower() ) >= 0 ) {
						files.Add( file );
					}
				}
			} catch ( Exception ) {
			}
			files.Sort( StringComparer.OrdinalIgnoreCase );
			return files;
		}

		/// <summary>Where a primitive stands at one frame of its motion.</summary>
		public class PrimitiveState
		{
			public bool Visible;
			public double X = 50;
			public double Y = 50;
			public double Size = 100;
			public double Opacity = 1;
		}

		/// <summary>
		/// A primitive shows from its start frame. Animations of one kind (pos, size, opacity) run
		/// one after another from there; different kinds run together.
		/// </summary>
		public static PrimitiveState StateAt( Primitive primitive, int frame )
		{
			PrimitiveState state = new PrimitiveState();
			state.Visible = frame >= primitive.startFrame;
			int posStart = primitive.startFrame;
			int sizeStart = primitive.startFrame;
			int opacityStart = primitive.startFrame;
			foreach ( Animation a in primitive.animations ) {
				if ( a.hasFromX || a.hasToX || a.hasFromY || a.hasToY ) {
					state.X = Step( a.hasFromX, a.fromX, a.hasToX, a.toX, state.X, frame - posStart, a.duration );
					state.Y = Step( a.hasFromY, a.fromY, a.hasToY, a.toY, state.Y, frame - posStart, a.duration );
					posStart += a.duration;
				} else if ( a.hasFromSize || a.hasToSize ) {
					state.Size = Step( a.hasFromSize, a.fromSize, a.hasToSize, a.toSize, state.Size, frame - sizeStart, a.duration );
					sizeStart += a.duration;
				} else if ( a.hasFromOpacity || a.hasToOpacity ) {
					state.Opacity = Step( a.hasFromOpacity, a.fromOpacity, a.hasToOpacity, a.toOpacity, state.Opacity, frame - opacityStart, a.duration );
					opacityStart += a.duration;
				}
			}
			return state;
		}

		/// <summary>
		/// One animation's value after <paramref name="elapsed"/> of its frames: the current value
		/// before it starts, then a straight line from "from" (or the current value) to "to" (or "from").
		/// </summary>
		static double Step( bool hasFrom, double from, bool hasTo, double to, double current, int elapsed, int duration )
		{
			if ( elapsed < 0 ) {
				return current;
			}
			double start = hasFrom ? from : current;
			double end = hasTo ? to : start;
			if ( duration <= 0 || elapsed >= duration ) {
				return end;
			}
			return start + ( end - start ) * elapsed / duration;
		}
	}
}
