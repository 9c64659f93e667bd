/*
 * One entry of a combo box bound through DisplayMember "Text" and ValueMember "Value": an int value
 * (such as a PathTypes member cast to int) with the text the list shows for it.
 */
namespace CYVETO.CodeAuditor.WindowsUI
{
	/// <summary>
	/// A value and its display text for a combo box list.
	/// </summary>
	public class ComboBoxItem
	{
		private int _value;
		private string _text;

		public ComboBoxItem(int value, string text)
		{
			_value = value;
			_text = text;
		}

		public int Value
		{
			get { return _value; }
		}

		public string Text
		{
			get { return _text; }
		}

		public override string ToString()
		{
			return _text;
		}
	}
}
