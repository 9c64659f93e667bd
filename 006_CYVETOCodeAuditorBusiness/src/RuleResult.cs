/*
 * Holds one rule check's outcome as a plain data object with settable fields for file, rule,
 * result code, notes and elapsed time. The two line-number collections have no setter, so callers
 * add line numbers through the getters, which create each collection on first read. A static
 * comparison orders results by rule name.
 */
using System;
using System.Runtime.CompilerServices;

namespace CYVETO.CodeAuditor.Business
{
	public class RuleResult
	{
		/// <summary>
		/// Sets TimeTaken to zero ticks, the same value a TimeSpan field holds by default.
		/// </summary>
		public RuleResult()
		{
			TimeTaken = new TimeSpan(0);
		}

		/// <summary>
		/// This contructor is use for raising a non rule error
		/// eg.SqlException,NullReferenceException
		/// </summary> 
		public RuleResult(Exception ex)
		{
		}

		private string _filename;
		public string Filename
		{
			get
			{
				return this._filename;
			}
			set
			{
				this._filename = value;
			}
		}

		private string _filePath;
		public string FilePath
		{
			get
			{
				return this._filePath;
			}
			set
			{
				this._filePath = value;
			}
		}

		private string _ruleName;
		public string RuleName
		{
			get
			{
				return this._ruleName;
			}
			set
			{
				this._ruleName = value;
			}
		}

		private int _ruleId;
		public int RuleId
		{
			get
			{
				return this._ruleId;
			}
			set
			{
				this._ruleId = value;
			}
		}

		private string _ruleUrl;
		public string RuleUrl
		{
			get
			{
				return this._ruleUrl;
			}
			set
			{
				this._ruleUrl = value;
			}
		}

		private int _pathId;
		public int PathId
		{
			get
			{
				return this._pathId;
			}
			set
			{
				this._pathId = value;
			}
		}

		private RuleResultCode _resultCode;
		public RuleResultCode ResultCode
		{
			get
			{
				return this._resultCode;
			}
			set
			{
				this._resultCode = value;
			}
		}

		private LineNumberCollection _lineNumbers;
		public LineNumberCollection LineNumbers
		{
			// Creates the collection on first access, so this getter never returns null and every
			// read returns the same instance.
			get
			{
				if (this._lineNumbers == null)
				{
					this._lineNumbers = new LineNumberCollection();
				}
				return this._lineNumbers;
			}
		}

		private LineNumberCollection _replaceLineNumbers;
		public LineNumberCollection ReplaceLineNumbers
		{
			get
			{
				if (this._replaceLineNumbers == null)
				{
					this._replaceLineNumbers = new LineNumberCollection();
				}
				return this._replaceLineNumbers;
			}
		}

		private string _notes;
		public string Notes
		{
			get
			{
				return this._notes;
			}
			set
			{
				this._notes = value;
			}
		}

		private TimeSpan _timeTaken;
		public TimeSpan TimeTaken
		{
			get
			{
				return this._timeTaken;
			}
			set
			{
				this._timeTaken = value;
			}
		}

		/// <summary>
		/// Has the shape of a Comparison delegate, so it can be passed to List.Sort; it orders
		/// results with the culture-sensitive string CompareTo on RuleName.
		/// </summary>
		public static int CompareByName(RuleResult x, RuleResult y) 
		{ 
			return x.RuleName.CompareTo(y.RuleName);
		} 
	}
}
