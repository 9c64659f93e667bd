/*
 * A place in a document as a zero-based line and character, as IEditor.Position and both ends of
 * a DocumentSelection give it.
 */
namespace qualenex.SnippetCompiler.Services
{
	public class DocumentPosition
	{
		private int _line;
		private int _character;

		public DocumentPosition(int line, int character)
		{
			_line = line;
			_character = character;
		}

		public int Line
		{
			get { return _line; }
		}

		public int Character
		{
			get { return _character; }
		}
	}
}
