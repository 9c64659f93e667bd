/*
 * The assembly file names a build passes to the compiler, as the References dialog, the project
 * files and the settings file keep them.
 */
using System.Collections;

namespace qualenex.SnippetCompiler.Configuration
{
	public class ReferencesCollection : CollectionBase
	{
		public string this[int index]
		{
			get { return (string)InnerList[index]; }
			set { InnerList[index] = value; }
		}

		public int Add(string reference)
		{
			return InnerList.Add(reference);
		}

		public void AddRange(ICollection references)
		{
			InnerList.AddRange(references);
		}

		public bool Contains(string reference)
		{
			return InnerList.Contains(reference);
		}

		public void Remove(string reference)
		{
			InnerList.Remove(reference);
		}

		public string[] ToStringArray()
		{
			return (string[])InnerList.ToArray(typeof(string));
		}
	}
}
