/*
 * One snippet file of a Snippet Compiler project, stored by its full path, and the list of them
 * that SnippetProject keeps.
 */
using System.Collections;

namespace qualenex.SnippetCompiler.Configuration
{
	public class SnippetInfo
	{
		public string Filename = "";

		public SnippetInfo()
		{
		}

		public SnippetInfo(string filename)
		{
			Filename = filename;
		}
	}

	public class SnippetInfoCollection : CollectionBase
	{
		public SnippetInfo this[int index]
		{
			get { return (SnippetInfo)InnerList[index]; }
			set { InnerList[index] = value; }
		}

		public int Add(SnippetInfo snippetInfo)
		{
			return InnerList.Add(snippetInfo);
		}

		public void Remove(SnippetInfo snippetInfo)
		{
			InnerList.Remove(snippetInfo);
		}
	}
}
