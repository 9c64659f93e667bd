/*
 * Immutable snapshot of a selection, holding each end as both a character offset and a
 * DocumentPosition, as IEditor.Selection returns it.
 */
namespace qualenex.SnippetCompiler.Services
{
	public class DocumentSelection
	{
		private int _startOffset;
		private int _endOffset;
		private DocumentPosition _startPosition;
		private DocumentPosition _endPosition;

		public DocumentSelection(int startOffset, DocumentPosition startPosition, int endOffset, DocumentPosition endPosition)
		{
			_startOffset = startOffset;
			_startPosition = startPosition;

			_endOffset = endOffset;
			_endPosition = endPosition;
		}

		public int StartOffset
		{
			get { return _startOffset; }
		}

		public DocumentPosition StartPosition
		{
			get { return _startPosition; }
		}

		public int EndOffset
		{
			get { return _endOffset; }
		}

		public DocumentPosition EndPosition
		{
			get { return _endPosition; }
		}

		/// <summary>
		/// Computed from the offsets: a selection from offset 10 to 15 has Length 5; the
		/// constructor does not check order, so an end before the start gives a negative value.
		/// </summary>
		public int Length
		{
			get { return _endOffset - _startOffset; }
		}
	}
}
