using System.Diagnostics;

namespace qualenex.SnippetCompiler
{
	/// <summary>
	/// Summary description for DebugUtil.
	/// </summary>
	public class DebugUtil {

		public static void WriteEnterMethod() {
			// Frame 0 is this method and frame 1 its caller, so 2 is the caller's caller.
			StackFrame frame = new StackFrame(2);
		}

	}
}
