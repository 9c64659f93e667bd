/*
 * Pairs a name with a shortcut key combination; the constructor sets both, and either can be
 * changed later through its property.
 */
using System.Windows.Forms;

namespace qualenex.SnippetCompiler
{
	internal class KeyboardMapping
	{
		public KeyboardMapping( string name, Keys shortcut )
		{
			_name = name;
			_shortcut = shortcut;
		}

		private string _name;
		private Keys _shortcut;

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}
		
		public Keys Shortcut
		{
			get
			{
				return _shortcut;
			}
			set
			{
				_shortcut = value;
			}
		}
	}
}
