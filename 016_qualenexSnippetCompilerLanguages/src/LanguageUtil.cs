/*
 * Loads a PNG or other image embedded under the plug-in's Images resource folder. For example,
 * "VBFile.png" is read from "qualenex.SnippetCompiler.Languages.Resources.Images.VBFile.png".
 */
using System.Drawing;
using System.Reflection;

namespace qualenex.SnippetCompiler.Languages
{
	internal class LanguageUtil
	{
		public static Image GetImage(string name)
		{
			System.IO.Stream smallImageStream = Assembly.GetExecutingAssembly().
				GetManifestResourceStream("qualenex.SnippetCompiler.Languages.Resources.Images." + name);
			Image loadedImage = Image.FromStream(smallImageStream);
			Image image = new Bitmap(loadedImage);
			loadedImage.Dispose();
			smallImageStream.Close();
			return image;
		}
	}
}
