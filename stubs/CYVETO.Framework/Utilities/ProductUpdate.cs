// Stand-in for CYVETO.Framework.Utilities.ProductUpdate (the maker's shared framework). Update
// checks never reach the network here, so the machine counts as offline.
using System;

namespace CYVETO.Framework.Utilities
{
    public static class ProductUpdate
    {
        /// <summary>
        /// Whether an update check may go online: never, in this edition.
        /// </summary>
        public static bool IsConnectedToInternet()
        {
            return false;
        }
    }
}
