/*
 * Maps a character offset in a text to a 1-based line number, where lines end with
 * Environment.NewLine. Setting Content drops the cached list of terminator offsets. LineIndices
 * rebuilds that list on its next read, and GetLineNumber scans it for the first terminator at or
 * after the offset.
 */
using System;
using System.Collections.Generic;

namespace CYVETO.CodeAuditor.Business.Targets
{
    /// <summary>
    /// A simple utility class to assist working with lines of text that have different
    /// line terminator characters than the runtime.
    /// Internally stores the indices of all line terminators in a list and then uses binary searches
    /// to locate lines in text.
    /// </summary>
    public class LineIndexer : ILineIndexer
    {
        private string _content;
        private List<Int32> _lineIndices;

        public LineIndexer()
        {
            this.Content = String.Empty;
        }

        public string Content
        {
            get
            {
                return _content;
            }
            set
            {
                _content = value;
                // Clearing the cache makes the next LineIndices read rescan the new text.
                _lineIndices = null;
            }
        }

        protected List<Int32> LineIndices
        {
            get
            {
                if (_lineIndices == null)
                {
                    _lineIndices = new List<Int32>();
                    // Each pass jumps to the next terminator and the increment steps past it. For
                    // example, "a\r\nb\r\n" with a "\r\n" newline yields offsets 1 and 4.
                    for (Int32 curLineIndex = 0; curLineIndex < Content.Length; curLineIndex += Environment.NewLine.Length)
                    {
                        curLineIndex = Content.IndexOf(Environment.NewLine, curLineIndex);
                        if (curLineIndex < 0) break;
                        _lineIndices.Add(curLineIndex);
                    }
                }
                return _lineIndices;
            }
        }

        public Int32 GetLineNumber(Int32 index)
        {
            Int32 i = this.LineIndices.FindIndex(
                lineIndex => lineIndex >= index
                );
            if(i < 0) return this.LineIndices.Count + 1;
            return ++i; // lineNumber's are 1-based
        }


    }
}
