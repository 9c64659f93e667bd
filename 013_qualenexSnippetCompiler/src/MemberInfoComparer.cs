/*
 * Orders reflection members by name only, so overloads with the same name compare equal. An
 * argument that isn't a MemberInfo fails the cast.
 */
using System.Collections;
using System.Reflection;

namespace qualenex.SnippetCompiler
{
    class MemberInfoComparer : IComparer
    {
        public int Compare(object x, object y) {
            MemberInfo mi_x = (MemberInfo)x;
            MemberInfo mi_y = (MemberInfo)y;


            return Comparer.Default.Compare(mi_x.Name, mi_y.Name);
        }

    }
}
