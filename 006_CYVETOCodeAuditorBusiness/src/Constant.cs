/*
 * Holds two shared integer constants; the class itself keeps no state.
 */
using System;

namespace CYVETO.CodeAuditor.Business
{
	public class Constant
	{
		public const Int32 Project_File_PathType = 4;
		public const Int32 VSAddIn_PathID = -10;

		public Constant()
		{
		}
	}
}
