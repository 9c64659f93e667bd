using System.Collections;
using System.Reflection;

namespace qualenex.SnippetCompiler
{
	/// <summary>
	/// Compares Members by Name
	/// </summary>
	public class MemberInfoComparer : IComparer
	{
		/// <summary>
		/// Compares MemberInfo x by the Name property with y
		/// </summary>
		public int Compare(object x, object y)
		{
			// Casts throw InvalidCastException for non-MemberInfo arguments; a null argument casts
			// fine but then throws on Name.
			MemberInfo xInfo = (MemberInfo)x; 
			MemberInfo yInfo = (MemberInfo)y;
			// Comparer.Default compares strings culture-sensitively via the current culture, not
			// ordinally.
			return Comparer.Default.Compare(
				xInfo.Name, 
				yInfo.Name);
		}
	}
}
