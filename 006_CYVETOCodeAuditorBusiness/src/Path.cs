/*
 * Wraps one scan-location row of the shared dataset and lists the files or folders under that
 * location. The stored location is kept relative to the program folder with a leading tilde and
 * expanded on read, and directory-type paths get a trailing separator. An optional path-exception
 * pattern, compiled lazily, decides which files and subfolders are skipped. GetFiles and
 * GetFolders walk directories breadth-first and consult Filter for every entry. GetFiles adds
 * missing or unreadable folders to the caller's result list as results instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using System.IO;

namespace CYVETO.CodeAuditor.Business
{
    /// <summary>
    /// Integration Business Object - Path contains all the source material to be scanned.
    /// </summary>
    public class Path
    {											 
		/// <summary>
		/// All persisted state lives in this row; only the compiled filter is kept on the object.
		/// </summary>
		private CodeAuditorDataSet.PathRow _pathRow;

		private Path(CodeAuditorDataSet.PathRow row)
		{
			_pathRow = row;
		}

        /// <summary>Creates a new instance of a path for the given job</summary>
        /// <param name="myjob">The job to create this target under</param>
        /// <returns>A new path object</returns>
        public static Path CreateNew(Job myjob)
        {
            CodeAuditorDataSet.PathDataTable dt = 
                CodeAuditorApplication.Instance.CodeAuditorDst.Path;            
            CodeAuditorDataSet.PathRow row = dt.NewPathRow();
                        
            // Picks one above the highest PathID in the table, or 0 when the table is empty; for
            // IDs 2, 9 and 4 it yields 3, then 10, and keeps 10.
            int NextID = 0;
            foreach (CodeAuditorDataSet.PathRow pathitem in dt.Rows)
            {
                int itemID = (pathitem.RowState == System.Data.DataRowState.Deleted)
                    ? (int)pathitem[dt.PathIDColumn, System.Data.DataRowVersion.Original]
                    : pathitem.PathID;
                if ((NextID == 0) || (NextID <= itemID))
                {
                    NextID = itemID + 1;
                }
            }
            row.PathID = NextID;
            row.JobID = myjob.JobId;
            // A new path starts enabled and non-recursive, with an empty location, exception and
            // root URL; its type keeps the dataset default.
            row.PathEnabled = true;
            row.PathException = string.Empty; 
            row.PathLoc = string.Empty;
            row.ShouldSearchSubfolders = false;
            row.RootUrl = string.Empty;
            dt.AddPathRow(row);
            return new Path(row);
        }

        ///<summary>
		///Get list of the Paths where rows match the criteria
		///<param name="pathRows">The list from Storage</param>
		///</summary>
		public static List<Path> GetPathList(CodeAuditorDataSet.PathRow[] pathRows)
		{
			ArgumentAssert.IsNotNull(pathRows, "pathRows");

			// Creates one wrapper per row, in the order given; each wrapper holds the row itself,
			// so edits reach the dataset.
			List<Path> myPaths = new List<Path>(pathRows.Length);
			foreach (CYVETO.CodeAuditor.Business.CodeAuditorDataSet.PathRow pathRow in pathRows)
			{
				myPaths.Add(new Path(pathRow));
			}

			return myPaths;
		}

        /// <summary>The folder separator of this system.</summary>
        private static readonly string Separator = System.IO.Path.DirectorySeparatorChar.ToString();

        /// <summary>Internal Storage.</summary>
        public int PathId
        {
            get { return _pathRow.PathID; }
            set { _pathRow.PathID = value; }
        }
        /// <summary>The URL, Directory or file to be processed.
        /// 	Note: The path should be in a reusable format.
        /// </summary>
        public string PathLocation
        {
            get 
            {
                if (_pathRow.IsPathLocNull())
                    return string.Empty;
                else
                {
                    string loc = _pathRow.PathLoc;
                    if (loc.StartsWith("~"))
                    {
                        // Expands the tilde: "~\Samples" with the program in C:\Tool becomes
                        // C:\Tool\Samples.
                        loc = System.Windows.Forms.Application.StartupPath + loc.Substring(1);
                    }
                    // Directory-like types always end with a separator so that Filter can cut the
                    // location off a full path by its length.
                    if(PathType != PathTypes.File && PathType != PathTypes.VSFile && PathType != PathTypes.SingleUrl && loc.EndsWith(Separator) == false)
                    {loc += Separator;}
                    return loc;
                }
            }
            set 
            {
                string loc = value;
                // Reverses the getter: a location under the program folder, compared ignoring
                // case, is stored as "~" plus the rest, so C:\Tool\Samples is saved as ~\Samples.
                if(loc.ToLower().StartsWith(System.Windows.Forms.Application.StartupPath.ToLower()))
                {
                    loc = "~" + loc.Substring(System.Windows.Forms.Application.StartupPath.Length);
                }                
                _pathRow.PathLoc = loc; 
            }
        }
        /// <summary>Classifies the type of File or URL.</summary>
        public PathTypes PathType
        {
            // The row stores a short, and the cast accepts any value, including one that PathTypes
            // does not name.
            get { return (PathTypes)_pathRow.PathType; }
            set { _pathRow.PathType = (short)value; }
        }
        /// <summary>This is used when the type == directory.</summary>
        public bool ShouldSearchSubfolders
        {
            get { return _pathRow.ShouldSearchSubfolders; }
            set { _pathRow.ShouldSearchSubfolders = value; }
        }
        /// <summary>Toggle this to Enabled/Disable this Path.</summary>
        public bool Enabled
        {
            get { return _pathRow.PathEnabled; }
            set { _pathRow.PathEnabled = value; }
        }
        /// <summary>If a file is scanned as a URL, this is the root URL to convert relative URLs into
        /// explicit URLs.
        /// </summary>
        public string RootUrl
        {
            get 
            {
                if (_pathRow.IsRootUrlNull())
                    return string.Empty;
                else
                    return _pathRow.RootUrl; 
            }
            set { _pathRow.RootUrl = value; }
        }
        /// <summary>Takes a Regular expressions to exclude files within this path from testing.</summary>
        public string PathException
        {
            get 
            {
                if (_pathRow.IsPathExceptionNull())
                    return string.Empty;
                else
                    return _pathRow.PathException; 
            }
            set { _pathRow.PathException = value; m_rePathException = null; }
        }

        Regex m_rePathException = null;
        /// <summary>Compiles the path exception expression used for filtering</summary>
        /// <returns>False if the expression could not be compiled</returns>
        public bool MakeFilter()
        {
            try
            {
                // IgnoreCase lets the pattern match paths regardless of letter case; a pattern
                // that fails to compile leaves no filter and makes the method return false.
                m_rePathException = new Regex(_pathRow.PathException, 
                    RegexOptions.IgnoreCase |
                    RegexOptions.ExplicitCapture);
            }
            catch
            {
                m_rePathException = null;
                return false;
            }
            return true;
        }

        /// <summary>Determines whether the given path is excluded by the path exception</summary>
        /// <param name="sPath">The full path of the file or folder</param>
        /// <returns>True if the path should be skipped</returns>
        public bool Filter(string sPath)
        {
            bool bfilter = false;

            // With no exception pattern, nothing is ever filtered.
            if (_pathRow.IsPathExceptionNull() 
                || _pathRow.PathException == null
                || _pathRow.PathException == "")
            {
                bfilter = false;
            }
            else
            {
                if (m_rePathException == null)
                {
                    // An invalid pattern means nothing is filtered, and compilation is tried again
                    // on every later call.
                    if (MakeFilter() == false)
                        return false;
                }

                //sPath = subpath
                string subLocation;
                if (PathType == PathTypes.VSFile)
                {
                    // For a project file the location is the file itself, so the part after its
                    // folder and separator is taken; sPath must lie under that folder.
                    subLocation = sPath.Substring(System.IO.Path.GetDirectoryName(PathLocation).Length + 1);
                }
                else
                {
                    // For a folder the location ends with a separator, so C:\src\ and
                    // C:\src\web\bin give web\bin; sPath must be at least as long as the location.
                    subLocation = sPath.Substring(PathLocation.Length);
                }
                int pos = subLocation.IndexOf(Separator);

                //case: no sub folders, search through the file;
                //case: eg. PathLocation = D:\subLocation;
                //            For a file: if the path location is not a folder, it doesn't have folders
                if (pos == -1)
                {
                    // With no separator, the relative path is a single name and the pattern is
                    // tried on that name alone.
                    bfilter = m_rePathException.IsMatch(subLocation);
                }
                else
                {
                    //if any of the subLocation is matched, skip this file
                    if (m_rePathException.IsMatch(subLocation))
                    {
                        bfilter = true;
                    }
                    //if the rest of subLocation is matched, skip this file
                    else
                    {
                        // Trying the last segment on its own lets anchored patterns work: ^bin$
                        // fails on web\bin but matches bin, so that folder is skipped.
                        string lastPath = subLocation.Substring(subLocation.LastIndexOf(Separator) + 1);
                        bfilter = m_rePathException.IsMatch(lastPath);
                    }
                }                
            }
            return bfilter;
        }

        /// <summary>Marks the item for removal</summary>
        public void Delete()
        {
            // Only marks the row deleted in the dataset; storage changes when the table is saved.
            _pathRow.Delete();
        }

        /// <summary>
        /// Retrieve a list of all the files contained under this path.
        /// </summary>
        /// <returns>All the files which are beneath the URL/Local directory/file.</returns>
        public IList<string> GetFiles(List<RuleResult> results)
        {
           return GetFiles(this.PathLocation, this.ShouldSearchSubfolders, results);
        }

        /// <summary>Retrieves all the files from the specified directory</summary>
        /// <param name="rootPath">The directory to scan</param>
        /// <param name="isRecursive">True if sub-folders should be included</param>
        /// <returns>an IList'1'string of file paths from the directory</returns>
        public IList<string> GetFiles(string rootPath, bool isRecursive, List<RuleResult> results)
        {
            // directories serves as a queue, so folders are visited breadth-first in the order
            // they are found.
            List<string> files = new List<string>();
            List<string> directories = new List<string>();
            
            // Add Root-Level to Clear
            directories.Add(rootPath);
            
            // While there are folders to process
            while (directories.Count > 0)
            {
                // Fetch Director to Process
                string directory = directories[0];
                directories.RemoveAt(0);
				// Check if this directory exist
				if (Directory.Exists(directory) == false)
				{
					// A missing folder becomes a FileNotFound result with rule ID -1 instead of an
					// exception, and the scan continues with the rest of the queue.
					RuleResult result = new RuleResult();
					result.RuleId = -1;
					result.Filename = directory;
					result.ResultCode = RuleResultCode.FileNotFound;
					result.Notes = "Folder does not exist";
					results.Add(result);
				}
				else
				{
					try
					{
						// Look through the directory for specified files
						foreach (string file in Directory.GetFiles(directory))
						{
                            // Skips entries whose path contains _vti anywhere, as well as entries
                            // that the path exception excludes.
                            if (file.IndexOf("_vti", System.StringComparison.OrdinalIgnoreCase) == -1 && !Filter(file))
								files.Add(file);
						}

						// Check the subdirectory for following sub-folders
						if (isRecursive)
						{
							foreach (string subdir in Directory.GetDirectories(directory))
							{
                                // A subfolder that is filtered out is never queued, so nothing
                                // beneath it is scanned.
                                if (subdir.IndexOf("_vti") == -1 && !Filter(subdir))
									directories.Add(subdir);
							}
						}
                    }
                    catch (System.UnauthorizedAccessException)
                    {
                        //Add the unauthorized directory to the result
                        RuleResult result = new RuleResult();
                        // An unreadable folder becomes a FileAccessFailed result with rule ID -2;
                        // files already added from that folder stay in the output.
                        result.RuleId = -2;
                        result.Filename = directory;
                        result.ResultCode = RuleResultCode.FileAccessFailed;
                        result.Notes = "No directory permission.";
                        results.Add(result);
                        
                    }
				}
			}

            return files;
        }

        /// <summary>
        /// Retrieves a list of folders from the root path
        /// </summary>
        /// <param name="results">Rule Results to be returned</param>
        /// <returns>Returns a List of Folder paths.</returns>
        public IList<string> GetFolders(List<RuleResult> results)
        {
            return GetFolders(this.PathLocation, this.ShouldSearchSubfolders, results);
        }

        /// <summary>
        /// Retrieves a list of folders from the specified root path
        /// </summary>
        /// <param name="rootPath">The full path of the directory to be look in</param>
        /// <param name="isRecursive">Whether to include sub folders</param>
        /// <param name="results">Rule Results to be returned</param>
        /// <returns>Returns a List of Folder paths.</returns>
        public IList<string> GetFolders(string rootPath, bool isRecursive, List<RuleResult> results)
        {
            List<string> folders = new List<string>();
            List<string> directory = new List<string>();

            // Add Root-Level to Clear
            directory.Add(rootPath);

            // While there are folders to process
            while (directory.Count > 0)
            {
                // Fetch Director to Process
                string folder = directory[0];
                directory.RemoveAt(0);
                // Every folder taken from the queue, the root included, goes into the output
                // before its children are queued; the root itself is never filtered.
                folders.Add(folder);
       
                // Check the subdirectory for following sub-folders
                if (isRecursive)
                {
                    // Unlike GetFiles, this has no existence or permission check, so exceptions
                    // from Directory.GetDirectories reach the caller.
                    foreach (string subdir in Directory.GetDirectories(folder))
                    {
                        // Queued subfolders get a trailing separator, matching the form that
                        // PathLocation returns for folders.
                        if (subdir.IndexOf("_vti") == -1 && !Filter(subdir))
                            directory.Add(subdir + Separator);
                    }
                }
            }
            return folders;
        }
    } 
}
