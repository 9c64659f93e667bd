using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Drawing;
using CYVETO.CodeAuditor.Data;
using CYVETO.CodeAuditor.Common;
using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Business.Rules;

namespace CYVETO.CodeAuditor.Business.Targets
{
	#region Target 

	/// <summary>
	/// A Target abstracts file paths and web paths.
	/// </summary>
    public interface ITarget
    {
        /// <summary>
        /// Gets Path object.
        /// </summary>
        Path Path { get; }

        /// <summary>
        /// Gets uri of the file.
        /// </summary>
        Uri FileUri { get; }

        /// <summary>
        /// Gets the filename of this instance.
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// Gets the file path of this instance.
        /// </summary>
        string FilePath { get; }

        /// <summary>
        /// Gets the folder path of this instance.
        /// </summary>
        string FolderPath { get; }

        /// <summary>
        /// Gets the file extension of this instance.
        /// </summary>
        string FileExtension { get; }

        /// <summary>
        /// Gets whether or not this instance is read only.
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// Clears locally cached version of the file contents.
        /// </summary>
        void ClearCache();

        /// <summary>
        /// Gets and sets the Image that is associated with this instance.
        /// </summary>
        Image ImageContent { get; set; }

        /// <summary>
        /// Gets and sets the text content of this instance.
        /// </summary>
        string TextContent { get; set; }

        /// <summary>
        /// Returns the supported IgnoreSetTypes.
        /// </summary>
        IgnoreSetTypes SupportedIgnoreSetTypes { get; }

        /// <summary>
        /// Returns a collection of IgnoreSets of a specified type. If types are not supported,
        /// then no IgnoreSets are returned.
        /// </summary>
        /// <param name="types">Types to include. Multiple types may be specified with "|" notataion.</param>
        IList<IgnoreSet> GetIgnoreSet(IgnoreSetTypes types);

        /// <summary>
        /// Gets the line indexer.
        /// </summary>
        ILineIndexer LineIndexer { get; }

        /// <summary>
        /// Gets the target type of this instance.
        /// </summary>
        TargetType TargetType { get; }

    }

    #endregion
}
