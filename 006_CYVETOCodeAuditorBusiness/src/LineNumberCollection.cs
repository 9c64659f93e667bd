using System.Collections.Generic;

namespace CYVETO.CodeAuditor.Business
{
    /// <summary>
    /// Collection of line numbers.
    /// </summary>
    public class LineNumberCollection : List<LineObject>
    {
        /// <summary>
        /// Returns line numbers in string format .
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string lines = "";
            for(int i = 0; i<this.Count; i++)
            {
                lines += this[i].LineNumber + (i < this.Count - 1 ? ", " : "");
            }
            return (lines == "") ? " " : lines;
        }
    }
}
