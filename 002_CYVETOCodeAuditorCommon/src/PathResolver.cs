/*
 * Holds replacement texts that a regular expression applies to paths. Each match whose name (the
 * pattern's first group, as in ${Desktop}) is a key is swapped for its value, and other matches
 * are left unchanged. The shared Default instance is filled with every special folder's name and
 * its current path on this machine.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace CYVETO.CodeAuditor.Common
{
    public class PathResolver : Dictionary<string,string>
    {
        private static PathResolver _default;
        private Regex _searchRegex;

        static PathResolver()
        {
            _default = new PathResolver();
            Array specialFolders = Enum.GetValues(typeof(Environment.SpecialFolder));
            foreach (Environment.SpecialFolder s in specialFolders)
            { 
                string dir = Environment.GetFolderPath(s);
                _default[s.ToString()] = dir;
            }
        }

        public static PathResolver Default { get { return _default; } }

        public PathResolver()
		{
            Initialize(@"\$\{(.+?)\}");
		}

        public PathResolver(string pattern)
        {
            Initialize(pattern);
        }

        private void Initialize(string pattern)
        {
            RegexOptions regexOptions = RegexOptions.IgnoreCase | RegexOptions.Compiled;
            // Matching ignores case and the regex is compiled, but key lookup uses the
            // dictionary's default comparer, which is case-sensitive.
            _searchRegex = new Regex(pattern, regexOptions);
 
        }

        protected virtual Regex SearchRegex { get {return _searchRegex; } }
	
        protected virtual string ReplaceGroup(Match m)
        {
            // The key is the pattern's first group, "Desktop" for "${Desktop}"; a pattern without
            // a group uses the full matched text.
            string groupKey = (m.Groups.Count > 1) ? m.Groups[1].Value : m.Value;
            string result;
            if (!TryGetValue(groupKey, out result))
            { result = m.Value; }
            return result;
        }

        public virtual string Resolve(string path)
        {
            // Each match goes through ReplaceGroup, so text the pattern does not match is copied
            // unchanged.
            return SearchRegex.Replace(path, this.ReplaceGroup);
        }
    }
}
