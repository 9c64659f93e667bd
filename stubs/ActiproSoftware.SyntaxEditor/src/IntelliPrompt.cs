// Stand-in for ActiproSoftware.SyntaxEditor (the Snippet Compiler's editor control): IntelliPrompt.
// The member list is a popup list at the caret (typing selects the first item starting with the
// typed word, Return/Tab/double click puts it in, Escape closes it); the info tip and hover tips
// are popups that draw their text's small markup (<br/>, <b>). Focus stays in the editor.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor {

	public partial class IntelliPrompt {
		private static ImageList _reflectionImages;
		private IntelliPromptMemberList _memberList;
		private IntelliPromptInfoTip _infoTip;

		internal IntelliPrompt(SyntaxEditor editor) {
			_memberList = new IntelliPromptMemberList(editor);
			_infoTip = new IntelliPromptInfoTip(editor);
		}

		public IntelliPromptMemberList MemberList { get { return _memberList; } }

		public IntelliPromptInfoTip InfoTip { get { return _infoTip; } }

		internal void Dispose() {
			_memberList.Dispose();
			_infoTip.Dispose();
		}

		/// <summary>
		/// 40 images in groups of four: 11 field, 15 method, 19 property, 22 namespace, 26 class,
		/// 30 struct, 34 interface, 38 enum (the other indexes draw the group they fall in).
		/// </summary>
		internal static ImageList ReflectionImages {
			get {
				if (_reflectionImages == null) {
					_reflectionImages = new ImageList();
					_reflectionImages.ColorDepth = ColorDepth.Depth32Bit;
					_reflectionImages.ImageSize = new Size(16, 16);
					string letters = "???????????FFFFMMMMPPPNNNNCCCCSSSSIIIIEE";
					Color[] colors = { Color.Gray, Color.Teal, Color.Purple, Color.DimGray, Color.DarkSlateGray, Color.DarkGoldenrod, Color.SteelBlue, Color.SeaGreen, Color.DarkOrange };
					string kinds = "?FMPNCSIE";
					for (int i = 0; i < letters.Length; i ++) {
						Bitmap bitmap = new Bitmap(16, 16);
						using (Graphics g = Graphics.FromImage(bitmap)) {
							g.Clear(Color.Transparent);
							using (Brush brush = new SolidBrush(colors[kinds.IndexOf(letters[i])])) {
								g.FillRectangle(brush, 1, 2, 13, 12);
							}
							using (Font font = new Font(FontFamily.GenericSansSerif, 7f, FontStyle.Bold)) {
								TextRenderer.DrawText(g, letters[i].ToString(), font, new Rectangle(1, 2, 13, 12), Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
							}
						}
						_reflectionImages.Images.Add(bitmap);
					}
				}
				return _reflectionImages;
			}
		}
	}

	public partial class IntelliPromptMemberListItem {
		private string _text;
		private int _imageIndex;

		public IntelliPromptMemberListItem(string text, int imageIndex) {
			_text = text;
			_imageIndex = imageIndex;
		}

		public string Text { get { return _text; } }
		public int ImageIndex { get { return _imageIndex; } }

		public override string ToString() {
			return _text;
		}
	}

	public partial class IntelliPromptMemberList {
		private SyntaxEditor _editor;
		private ArrayList _items = new ArrayList();
		private ImageList _imageList;
		private bool _sorted;
		private Form _popup;
		private ListBox _list;
		private int _startOffset;

		internal IntelliPromptMemberList(SyntaxEditor editor) {
			_editor = editor;
		}

		public ImageList ImageList { get { return _imageList; } set { _imageList = value; } }

		/// <summary>A sorted list is sorted by text when shown.</summary>
		public bool Sorted { get { return _sorted; } set { _sorted = value; } }

		public int Count { get { return _items.Count; } }

		public bool Visible { get { return _popup != null && _popup.Visible; } }

		public void Clear() {
			_items.Clear();
		}

		public void Add(IntelliPromptMemberListItem item) {
			_items.Add(item);
		}

		/// <summary>Shows the items below the caret; the chosen one replaces the word typed from here.</summary>
		public void Show() {
			if (_items.Count == 0) {
				return;
			}
			if (_sorted) {
				_items.Sort(new TextComparer());
			}
			if (_popup == null) {
				_popup = new Form();
				_popup.FormBorderStyle = FormBorderStyle.None;
				_popup.ShowInTaskbar = false;
				_popup.StartPosition = FormStartPosition.Manual;
				_popup.TopMost = true;
				_list = new ListBox();
				_list.Dock = DockStyle.Fill;
				_list.IntegralHeight = false;
				_list.DrawMode = DrawMode.OwnerDrawFixed;
				_list.ItemHeight = 18;
				_list.DrawItem += new DrawItemEventHandler(List_DrawItem);
				_list.DoubleClick += new EventHandler(List_DoubleClick);
				_popup.Controls.Add(_list);
			}
			_list.BeginUpdate();
			_list.Items.Clear();
			_list.Items.AddRange(_items.ToArray());
			_list.EndUpdate();
			_list.SelectedIndex = 0;
			_startOffset = _editor.SelEnd;
			_popup.Size = new Size(260, Math.Min(10, _items.Count) * _list.ItemHeight + 4);
			PopupForm.ShowAt(_popup, _editor.ScreenPointBelow(_startOffset));
			_editor.Box.Focus();
		}

		internal void Close() {
			if (_popup != null) {
				_popup.Hide();
			}
		}

		internal void Dispose() {
			if (_popup != null) {
				_popup.Dispose();
			}
		}

		/// <summary>Keys for the list while it is shown.</summary>
		internal bool HandleKey(Keys keys) {
			if (! Visible) {
				return false;
			}
			switch (keys) {
				case Keys.Up:
					Move(-1);
					return true;
				case Keys.Down:
					Move(1);
					return true;
				case Keys.PageUp:
					Move(-9);
					return true;
				case Keys.PageDown:
					Move(9);
					return true;
				case Keys.Return:
				case Keys.Tab:
					Commit();
					return true;
				case Keys.Escape:
					Close();
					return true;
			}
			return false;
		}

		private void Move(int step) {
			_list.SelectedIndex = Math.Max(0, Math.Min(_list.Items.Count - 1, _list.SelectedIndex + step));
		}

		/// <summary>After a typed character: select by the typed word, or close on any other character.</summary>
		internal void OnTyped(char c) {
			if (! Visible) {
				return;
			}
			if (c != '\b' && ! char.IsLetterOrDigit(c) && c != '_') {
				Close();
				return;
			}
			OnCaretMoved();
			if (! Visible) {
				return;
			}
			string word = _editor.Document.GetText(_startOffset, _editor.SelEnd - _startOffset);
			for (int i = 0; i < _list.Items.Count; i ++) {
				if (_list.Items[i].ToString().StartsWith(word, StringComparison.OrdinalIgnoreCase)) {
					_list.SelectedIndex = i;
					break;
				}
			}
		}

		internal void OnCaretMoved() {
			if (Visible && (_editor.SelEnd < _startOffset || _editor.SelStart != _editor.SelEnd || _editor.SelEnd > _editor.Document.Length)) {
				Close();
			}
		}

		internal void OnLostFocus() {
			if (Visible && ! _popup.ContainsFocus) {
				Close();
			}
		}

		private void Commit() {
			IntelliPromptMemberListItem item = (IntelliPromptMemberListItem) _list.SelectedItem;
			Close();
			if (item != null) {
				_editor.Edit(_startOffset, Math.Max(_startOffset, _editor.SelEnd), item.Text, DocumentModificationType.InsertBlock, _startOffset + item.Text.Length);
				_editor.RaiseSelectionChanged();
			}
			_editor.Box.Focus();
		}

		private void List_DoubleClick(object sender, EventArgs e) {
			Commit();
		}

		private void List_DrawItem(object sender, DrawItemEventArgs e) {
			e.DrawBackground();
			if (e.Index < 0) {
				return;
			}
			IntelliPromptMemberListItem item = (IntelliPromptMemberListItem) _list.Items[e.Index];
			if (_imageList != null && item.ImageIndex >= 0 && item.ImageIndex < _imageList.Images.Count) {
				_imageList.Draw(e.Graphics, e.Bounds.X + 1, e.Bounds.Y + 1, item.ImageIndex);
			}
			TextRenderer.DrawText(e.Graphics, item.Text, e.Font, new Point(e.Bounds.X + 20, e.Bounds.Y + 2), e.ForeColor);
		}

		private class TextComparer : IComparer {
			public int Compare(object x, object y) {
				return string.Compare(((IntelliPromptMemberListItem) x).Text, ((IntelliPromptMemberListItem) y).Text, StringComparison.OrdinalIgnoreCase);
			}
		}
	}

	/// <summary>A tip of one or more entries (Up and Down switch between them while it shows).</summary>
	public partial class IntelliPromptInfoTip {
		private SyntaxEditor _editor;
		private StringCollection _info = new StringCollection();
		private TipForm _tip = new TipForm();
		private int _index;
		private int _offset;

		internal IntelliPromptInfoTip(SyntaxEditor editor) {
			_editor = editor;
		}

		public StringCollection Info { get { return _info; } }

		public bool Visible { get { return _tip.Visible; } }

		public void Hide() {
			_tip.Hide();
		}

		internal void Dispose() {
			_tip.Dispose();
		}

		/// <summary>Shows the first entry below the text at the offset (kept inside the document).</summary>
		public void Show(int offset) {
			if (_info.Count == 0) {
				return;
			}
			_offset = Math.Max(0, Math.Min(offset, _editor.Document.Length));
			_index = 0;
			ShowEntry();
		}

		private void ShowEntry() {
			string text = _info[_index];
			if (_info.Count > 1) {
				text = "<b>" + (_index + 1) + " of " + _info.Count + "</b>  " + text;
			}
			_tip.ShowTip(text, _editor.ScreenPointBelow(_offset), _editor.FindForm());
		}

		internal bool HandleKey(Keys keys) {
			if (! Visible) {
				return false;
			}
			if (keys == Keys.Escape) {
				Hide();
				return true;
			}
			if ((keys == Keys.Up || keys == Keys.Down) && _info.Count > 1) {
				_index = (_index + (keys == Keys.Down ? 1 : _info.Count - 1)) % _info.Count;
				ShowEntry();
				return true;
			}
			return false;
		}
	}

	/// <summary>A top-level popup window (like a tool tip's) that does not take the focus.</summary>
	internal class PopupForm : Control {
		internal PopupForm() {
			Visible = false;
			BackColor = SystemColors.Info;
		}

		protected override CreateParams CreateParams {
			get { return PopupParams(base.CreateParams); }
		}

		internal static CreateParams PopupParams(CreateParams cp) {
			cp.Style = unchecked((int) 0x80000000);		// WS_POPUP
			cp.ExStyle = 0x80 | 0x8;					// WS_EX_TOOLWINDOW | WS_EX_TOPMOST
			return cp;
		}

		/// <summary>Shows the popup at a screen point, kept on the screen.</summary>
		internal static void ShowAt(Control popup, Point location) {
			Rectangle screen = Screen.FromPoint(location).WorkingArea;
			popup.Location = new Point(Math.Max(screen.Left, Math.Min(location.X, screen.Right - popup.Width)), Math.Min(location.Y, screen.Bottom - popup.Height));
			popup.Visible = true;
			popup.BringToFront();
			popup.Invalidate();
		}
	}

	/// <summary>A tip window drawing lines split at &lt;br/&gt; with &lt;b&gt; parts in bold.</summary>
	internal class TipForm : PopupForm {
		private string[] _lines = new string[0];

		internal TipForm() {
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			Font = SystemFonts.DefaultFont;
			ForeColor = SystemColors.InfoText;
		}

		internal void ShowTip(string markup, Point location, Form owner) {
			_lines = markup.Replace("<br />", "<br/>").Split(new string[] {"<br/>"}, StringSplitOptions.None);
			int width = 0;
			int height = 0;
			using (Graphics g = CreateGraphics()) {
				foreach (string line in _lines) {
					width = Math.Max(width, DrawLine(g, line, 0, 0, false));
					height += Font.Height + 1;
				}
			}
			Size = new Size(Math.Min(width + 10, 800), height + 6);
			ShowAt(this, location);
		}

		protected override void OnPaint(PaintEventArgs e) {
			e.Graphics.Clear(BackColor);
			e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
			int y = 3;
			foreach (string line in _lines) {
				DrawLine(e.Graphics, line, 5, y, true);
				y += Font.Height + 1;
			}
		}

		/// <summary>Draws (or only measures) one line; returns its width.</summary>
		private int DrawLine(Graphics g, string line, int x, int y, bool draw) {
			int start = x;
			bool bold = false;
			// Only <br/> (or <br />) and <b> are read as markup in this stub, and every <b> or
			// </b> toggles bold, so <b><b> does not nest. Other tags, such as <i>, are drawn as
			// literal text, unlike Actipro's info tips, which also format further tags.
			foreach (string part in line.Replace("<B>", "<b>").Replace("</B>", "</b>").Replace("</b>", "<b>").Split(new string[] {"<b>"}, StringSplitOptions.None)) {
				string text = part.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&amp;", "&");
				using (Font font = new Font(Font, bold ? FontStyle.Bold : FontStyle.Regular)) {
					Size size = TextRenderer.MeasureText(g, text, font, Size.Empty, TextFormatFlags.NoPadding);
					if (draw) {
						TextRenderer.DrawText(g, text, font, new Point(x, y), SystemColors.InfoText, TextFormatFlags.NoPadding);
					}
					x += size.Width;
				}
				bold = ! bold;
			}
			return x - start;
		}
	}
}
