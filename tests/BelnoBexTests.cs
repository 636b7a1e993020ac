using System.Globalization;
using System.IO;
using System.Threading;
using BelnoBex;
using Xunit;

namespace Gartelix.Tests
{
	public class BelnoBexTests
	{
		const string Xml =
			"<Gartelix><!-- a comment first --><SlideshowML>" +
			"<scenario name='Plain'><sequenceset value='Main'/></scenario>" +
			"<sequenceset name='Main'><motion value='Fade'/></sequenceset>" +
			"<motion name='Fade' length='40'><photo name='p1' size='80.5'/><image name='i1' photo='p1'/>" +
			"<primitive frame='2' image='i1' duration='30'><pos fromX='0' toX='10'/><opacity from='0' to='1' duration='20'/></primitive>" +
			"</motion></SlideshowML></Gartelix>";

		static string Write (string text)
		{
			string path = Path.GetTempFileName();
			File.WriteAllText(path, text);
			return path;
		}

		[Fact]
		public void ParsesScenarioSequencesetAndMotion ()
		{
			ScenarioParser parser = new ScenarioParser();
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try {
				Assert.True(parser.LoadScenarioFile(Write(Xml)));
			} finally {
				Thread.CurrentThread.CurrentCulture = culture;
			}

			Assert.Equal(new[] { "Main" }, parser.scenarios["Plain"].sequencesets);
			Assert.Equal(new[] { "Fade" }, parser.sequencesets["Main"].motions);
			Motion fade = parser.motions["Fade"];
			Assert.Equal(40, fade.length);
			Assert.Equal(80.5, fade.photos[0].size);
			Assert.Equal("p1", fade.images[0].photoID);
			Primitive primitive = fade.primitives[0];
			Assert.Equal("i1", primitive.imageName);
			Assert.Equal(30, primitive.animations[0].duration);
			Assert.Equal(10.0, primitive.animations[0].toX);
			Assert.False(primitive.animations[0].hasFromSize);
			Assert.Equal(20, primitive.animations[1].duration);
			Assert.Equal(1.0, primitive.animations[1].toOpacity);
		}

		[Fact]
		public void MalformedOrForeignFilesAreRefused ()
		{
			ScenarioParser parser = new ScenarioParser();
			Assert.False(parser.LoadScenarioFile(Write("<Gartelix><scenario name='x'>")));
			Assert.False(parser.LoadScenarioFile(Write("<Other><scenario name='x'/></Other>")));
			Assert.False(parser.LoadScenarioFile(Write("<Gartelix><motion name='m' length='ten'/></Gartelix>")));
			Assert.False(parser.LoadScenarioFile("/nonexistent/theme.xml"));
		}
	}
}
