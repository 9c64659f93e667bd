// Stand-in for CYVETO.Framework.WindowsUI.IconHelpers (the maker's shared framework).
using System;
using System.Drawing;

namespace CYVETO.Framework.WindowsUI
{
    public static class IconHelpers
    {
        /// <summary>
        /// The icon as a bitmap that keeps its transparency.
        /// </summary>
        public static Bitmap IconToAlphaBitmap(Icon icon)
        {
            return icon.ToBitmap();
        }
    }
}
