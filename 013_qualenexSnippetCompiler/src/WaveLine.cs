/*
 * Holds squiggly-underline markers, each a line, a character span and a description, in a typed
 * list that supports lookup by position and removal by line range.
 */
using System.Collections;

namespace qualenex.SnippetCompiler {
	public class WaveLineInfo {

		public int Line = 0;
		public int StartChar = 0;
		public int EndChar = 0;
		public string Description = "";

		public WaveLineInfo(int line, int startChar, int endChar, string description) {
			Line = line;
			StartChar = startChar;
			EndChar = endChar;
			Description = description;
		}
	}

	public class WaveLineCollection : CollectionBase {
		public WaveLineInfo this[int index] {
			get {
				return (WaveLineInfo)InnerList[index];
			}
			set {
				InnerList[index] = value;
			}
		}

		public int Add(WaveLineInfo waveLineInfo) {
			return InnerList.Add(waveLineInfo);
		}

		public void Remove(WaveLineInfo waveLineInfo) {
			InnerList.Remove(waveLineInfo);
		}

		public void Clear() {
			InnerList.Clear();
		}

		/// <summary>
		/// Returns the first marker on the given line whose span contains the character, both ends
		/// inclusive; for example, a span from 4 to 9 matches characters 4 and 9; returns null when
		/// none match.
		/// </summary>
		public WaveLineInfo GetWaveLineAt(int line, int @char) {
			foreach (WaveLineInfo waveLineInfo in InnerList)
				if (waveLineInfo.Line == line && @char >= waveLineInfo.StartChar && @char <= waveLineInfo.EndChar)
					return waveLineInfo;

			return null;
		}

		/// <summary>
		/// Removes every marker whose line lies within startLine..endLine inclusive.
		/// </summary>
		public void RemoveWaveLines(int startLine, int endLine) {
			// Matches are gathered into a separate list first because removing from InnerList
			// while enumerating it would throw.
			ArrayList waveLineInfos = new ArrayList();
			foreach (WaveLineInfo waveLineInfo in InnerList)
				if (waveLineInfo.Line >= startLine && waveLineInfo.Line <= endLine)
					waveLineInfos.Add(waveLineInfo);

			foreach (WaveLineInfo waveLineInfo in waveLineInfos)
				InnerList.Remove(waveLineInfo);
		}
	}
}
