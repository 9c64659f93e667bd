/*
 * Loads every referenced assembly path from the settings whose file still exists, warns about and
 * drops the others, and writes the pruned list back to the settings.
 */
using System.Reflection;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace qualenex.SnippetCompiler
{
	public class AssemblyManager
	{
		public static void LoadReferences()
		{
			ArrayList refs = new ArrayList(Settings.Instance.References);
			for(int i=0; i<refs.Count; i++)
			{
				string refr = (string) refs[i];
				if (File.Exists(refr))
				{
					try { Assembly.LoadFrom(refr);} catch {};
				}
				else
				{
					MessageBox.Show(string.Format("The referenced file '{0}' no longer exists and will be removed from your References.", refr), "Invalid Reference", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					refs.RemoveAt(i);
					// RemoveAt shifts the next entry into slot i, so stepping back keeps it from
					// being skipped.
					i--;
				}
			}
			Settings.Instance.References = (string[]) refs.ToArray(typeof(string));
		}
	}
}
