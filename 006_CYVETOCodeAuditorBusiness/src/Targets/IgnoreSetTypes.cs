/*
 * Declares the index-to-line lookup for targets and the IgnoreSetTypes flags naming what a target
 * can exclude from checks.
 */
using System;

namespace CYVETO.CodeAuditor.Business.Targets
{
	/// <summary>
	/// Maps a character index of a target to its line number.
	/// </summary>
	public interface ILineIndexer
	{
       /// <summary>
       /// Returns the line number for a given index.
       /// </summary>
       /// <param name="index">The index.</param>
       /// <returns>The line number.</returns>
		int GetLineNumber(int index);
	}

	/// <summary>
	/// Each value is a power of two, so types combine with |, e.g. CSComment|HtmlComment is 20.
	/// </summary>
	[Flags]
	public enum IgnoreSetTypes : int
	{
		IgnoreFile = 1,
		IgnoreLine = 2,
		CSComment = 4,
		VBComment = 8,
		HtmlComment = 16,
		SqlComment = 32,
	}
}
