/*
 * A menu command that opens one given file, shows the file name as its text, and loads the file
 * through the editor container with the stored template flag. Its icon is the language's small
 * image, chosen once here, or a generic new-file image when no language or image is found.
 */
using System.Drawing;
using System.IO;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Commands
{
	public class OpenFileMenuCommand : CommandBase
	{
		public OpenFileMenuCommand( FileInfo file, bool isTemplate )
			: base("File.OpenMenu")
		{
			_file = file;
			_isTemplate = isTemplate;
			Languages.ILanguage language = ServiceManager.LanguageManager.GetLanguageForFile( file );
			if( language != null && language.SmallImage != null )
			{
				_image = language.SmallImage;
			}
			else
			{
				_image = Images.NewFile;
			}
		}

		private FileInfo _file;
		private bool _isTemplate;
		private Image _image;

		public override string Text
		{
			get
			{
				return _file.Name;
			}
		}

		public override void Execute()
		{
			ServiceManager.EditorContainer.LoadFile( _file, _isTemplate );
		}

		public override Image SmallImage
		{
			get
			{
				return _image;
			}
		}
	}
}
