/*
 * Stores an index range whose bounds can still be changed after construction.
 */
namespace CYVETO.CodeAuditor.Business.Targets
{
	public class IgnoreRange
	{
		private int _startIndex;
		private int _endIndex;

		public IgnoreRange(int startIndex, int endIndex)
		{
			this._startIndex = startIndex;
			this._endIndex = endIndex;
		}

		public int StartIndex
		{
			get{ return this._startIndex; }
			set{ this._startIndex = value; }
		}

		public int EndIndex
		{
			get{ return this._endIndex; }
			set{ this._endIndex = value; }
		}

		public bool Contains(int index)
		{
			// Both ends are inclusive: a range from 5 to 8 contains 5, 6, 7 and 8 but not 9. If
			// StartIndex exceeds EndIndex, nothing is contained.
			return (index >= StartIndex) && !(index > EndIndex);
		}
	}

}
