// Stand-in for ActiproSoftware.SyntaxEditor (the Snippet Compiler's editor control): indicators.
// A line indicator (a bookmark) draws a glyph in the indicator margin and moves with its line; a
// span indicator (an error mark, a flash) colours and underlines a range of text and moves with
// it. Mono's RichTextBox paints no background colours, so a span shows its colour as text colour.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor {

	public abstract partial class Indicator {
		private string _name;
		private int _priority;
		internal IndicatorCollection Collection;

		protected Indicator(string name, int priority) {
			_name = name;
			_priority = priority;
		}

		public string Name { get { return _name; } }
		public int Priority { get { return _priority; } }
	}

	public partial class LineIndicator : Indicator {
		internal int Line;

		public LineIndicator(string name, int priority) : base(name, priority) {
		}

		public int LineIndex { get { return Line; } }

		/// <summary>Draws the glyph of the line in the indicator margin.</summary>
		protected internal virtual void DrawGlyph(Graphics g, Rectangle bounds) {
			Rectangle r = new Rectangle(bounds.X + 2, bounds.Y + 1, bounds.Width - 5, bounds.Height - 3);
			using (LinearGradientBrush brush = new LinearGradientBrush(r, Color.LightSkyBlue, Color.SteelBlue, 90f)) {
				g.FillRectangle(brush, r);
			}
			g.DrawRectangle(Pens.Navy, r);
		}
	}

	public partial class SpanIndicator : Indicator {
		internal int Start;
		internal int End;
		/// <summary>Text colour of the span, or Empty to keep the token's colour.</summary>
		internal Color TextColor = Color.Empty;
		internal bool Underline;

		public SpanIndicator(string name, int priority) : base(name, priority) {
		}

		public int StartOffset { get { return Start; } }
		public int EndOffset { get { return End; } }
		public int Length { get { return End - Start; } }

		internal virtual void OnAdded() {
		}
	}

	/// <summary>A compile error: red, underlined.</summary>
	public partial class SyntaxErrorIndicator : SpanIndicator {
		public SyntaxErrorIndicator() : base("SyntaxError", 100) {
			TextColor = Color.Red;
			Underline = true;
		}
	}

	/// <summary>A compiler warning: blue, underlined.</summary>
	public partial class CompilerErrorIndicator : SpanIndicator {
		public CompilerErrorIndicator() : base("CompilerError", 90) {
			TextColor = Color.RoyalBlue;
			Underline = true;
		}
	}

	/// <summary>Highlights a span for the given time, then removes itself.</summary>
	public partial class DisappearingIndicator : SpanIndicator {
		private Timer _timer = new Timer();

		public DisappearingIndicator(string name, int priority, Color foreColor, Color backColor, int milliseconds) : base(name, priority) {
			// no background on Mono's RichTextBox: the back colour shows as the text colour
			TextColor = backColor.IsEmpty ? foreColor : backColor;
			Underline = true;
			_timer.Interval = Math.Max(1, milliseconds);
			_timer.Tick += new EventHandler(Timer_Tick);
		}

		internal override void OnAdded() {
			_timer.Start();
		}

		private void Timer_Tick(object sender, EventArgs e) {
			_timer.Stop();
			_timer.Dispose();
			if (Collection != null) {
				Collection.Remove(this);
			}
		}
	}

	public partial class IndicatorCollection {
		private ArrayList _list = new ArrayList();
		private Document _document;

		internal event EventHandler Changed;

		internal IndicatorCollection(Document document) {
			_document = document;
		}

		public int Count { get { return _list.Count; } }

		public Indicator this[int index] { get { return (Indicator) _list[index]; } }

		public void Add(LineIndicator indicator, int lineIndex) {
			indicator.Line = lineIndex;
			AddIndicator(indicator);
		}

		public void Add(SpanIndicator indicator, int offset, int length) {
			indicator.Start = offset;
			indicator.End = offset + length;
			AddIndicator(indicator);
			indicator.OnAdded();
		}

		private void AddIndicator(Indicator indicator) {
			indicator.Collection = this;
			_list.Add(indicator);
			OnChanged();
		}

		public void Remove(Indicator indicator) {
			if (_list.Contains(indicator)) {
				_list.Remove(indicator);
				indicator.Collection = null;
				OnChanged();
			}
		}

		public void Clear() {
			_list.Clear();
			OnChanged();
		}

		/// <summary>Removes the indicators of that name.</summary>
		public void Clear(string name) {
			for (int i = _list.Count - 1; i >= 0; i --) {
				if (this[i].Name == name) {
					_list.RemoveAt(i);
				}
			}
			OnChanged();
		}

		/// <summary>The span indicators covering the offset, highest priority first.</summary>
		public SpanIndicator[] GetSpanIndicatorsForOffset(int offset) {
			ArrayList found = new ArrayList();
			foreach (Indicator indicator in _list) {
				SpanIndicator span = indicator as SpanIndicator;
				if (span != null && span.Start <= offset && offset < span.End) {
					found.Add(span);
				}
			}
			found.Sort(new PriorityComparer());
			return (SpanIndicator[]) found.ToArray(typeof(SpanIndicator));
		}

		/// <summary>Moves the indicators with a change of the document text.</summary>
		internal void Adjust(int offset, int deleted, int inserted, int startLine, int deletedLines, int insertedLines) {
			int delta = inserted - deleted;
			foreach (Indicator indicator in _list) {
				SpanIndicator span = indicator as SpanIndicator;
				if (span != null) {
					span.Start = Shift(span.Start, offset, deleted, delta);
					span.End = Math.Max(span.Start, Shift(span.End, offset, deleted, delta));
				}
				else {
					LineIndicator line = (LineIndicator) indicator;
					if (line.Line > startLine + deletedLines) {
						line.Line += insertedLines - deletedLines;
					}
					else if (line.Line > startLine) {
						line.Line = startLine;
					}
				}
			}
		}

		internal static int Shift(int position, int offset, int deleted, int delta) {
			if (position >= offset + deleted) {
				return position + delta;
			}
			return position > offset ? offset : position;
		}

		internal void OnChanged() {
			if (Changed != null) {
				Changed(this, EventArgs.Empty);
			}
		}

		private class PriorityComparer : IComparer {
			public int Compare(object x, object y) {
				return ((Indicator) y).Priority - ((Indicator) x).Priority;
			}
		}
	}
}
