using System;

namespace CYVETO.CodeAuditor.Business
{
    public class LineObject
	{
		private int _index;
		private int _lineNumber;
		private bool _ignore;

        public LineObject(int lineNumber, bool ignore)
		{
            Index = -1;
			LineNumber = lineNumber;
			IsIgnored = ignore;
		}

		public LineObject(int index)
		{
			Index = index;
			LineNumber = 0;
			IsIgnored = false;
		}

		public int Index
		{
			get{ return this._index; }
			set{ this._index = value; }
		}

		public int LineNumber
		{
			get{ return this._lineNumber; }
			set{ this._lineNumber = value;}
		}

		public bool IsIgnored
		{
			get{ return this._ignore; }
			set{ this._ignore = value;}
		}

	}
}
