/*
 * Represents one audited item, a file, web resource or folder, addressed by an absolute URI, and
 * loads its text or image lazily through one WebClient on first access. Rules read TextContent,
 * LineIndexer and ignore sets, all built from that one cached text, so they agree until ClearCache
 * drops the buffers. Writing TextContent or ImageContent saves through the same URI first and only
 * then updates the cache, so a failed write leaves the old cached value. Text writes make a single
 * backup copy per instance when the current job enables backups.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;

namespace CYVETO.CodeAuditor.Business.Targets
{
    public class Target : ITarget
    {   
        private Path _path;
        private String _fileUriValue;
        /// <summary>
        /// Null when the constructor's string is not an absolute URI; FileName, FilePath and
        /// FileExtension then return empty strings.
        /// </summary>
        private Uri _fileUri;
        private TargetType _targetType;
        /// <summary>
        /// Set only for folder targets and holds the raw string passed in, so it stays null for
        /// file targets.
        /// </summary>
        private String _folderPath;
        private Image _imageContent;
        private String _textContent;
        private LineIndexer _lineIndexer;
        /// <summary>
        /// Ignore sets built per type from the current text; cleared with the content so they are
        /// rebuilt from fresh text.
        /// </summary>
        private Dictionary<IgnoreSetTypes, IgnoreSet> _ignoreSetCache;
        private WebClient _webClient;
        //Clears the content buffered.
        public virtual void ClearCache()
        {
            // Cleared fields are reloaded lazily on next access; the web client is kept.
            _imageContent = null;
            _textContent = null;
            _lineIndexer = null;

            if (_ignoreSetCache != null)
                _ignoreSetCache.Clear();
        }

        public Target(Path p, String fileUriValue, TargetType targetType)
        {
            _path = p;
            _ignoreSetCache = new Dictionary<IgnoreSetTypes, IgnoreSet>();
            _fileUriValue = fileUriValue;
            _targetType = targetType;

            // Folder targets keep the location verbatim for directory listing, whether or not it
            // parses as a URI.
            if (targetType == TargetType.Folder)
                _folderPath = fileUriValue;

            // Only absolute URIs are kept; a relative path such as "src\a.cs" leaves _fileUri null
            // rather than throwing.
            if (!Uri.TryCreate(fileUriValue, UriKind.Absolute, out _fileUri))
                _fileUri = null;
        }

        public Path Path
        {
            get { return _path; }
        }

        public Uri FileUri
        {
            get { return _fileUri; }
        }

        public String FileName
        {
            // Uses AbsolutePath, so a query or fragment is excluded; a web URI whose path ends in
            // /p/page.aspx followed by a query gives page.aspx.
            get { return _fileUri == null ? String.Empty : System.IO.Path.GetFileName(_fileUri.AbsolutePath); }
        }

        public String FilePath
        {
            get
            {
                // File URIs yield a local path usable with System.IO, while web URIs keep their
                // full URI form.
                if (_fileUri == null)
                    return String.Empty;
                if (_fileUri.IsFile)
                    return _fileUri.LocalPath;
                else
                    return _fileUri.AbsoluteUri;
            }
        }

        public String FolderPath
        {
            get { return _folderPath; }
        }

        public String FileExtension
        {
            get { return _fileUri == null ? String.Empty : System.IO.Path.GetExtension(_fileUri.AbsolutePath); }
        }

        public virtual bool IsReadOnly
        {
            get
            {
                // Only local files can report read-only; web targets always report writable, so
                // their write failures appear only when the write is attempted.
                if (_fileUri != null && _fileUri.IsFile)
                {
                    String fileName = _fileUri.LocalPath;
                    FileInfo fi = new FileInfo(fileName);
                    return fi.IsReadOnly;
                }

                return false;
            }
        }
        #region Contents
        #region Image
        public Image ImageContent
        {
            get
            {
                // Loaded on first read and reused until ClearCache; a decoding failure throws on
                // every read because nothing is cached.
                if (_imageContent == null)
                    _imageContent = CreateImageContent();

                return _imageContent;
            }
            set
            {
                // Checked before saving so a read-only file is never opened for writing.
                if (IsReadOnly)
                    throw new NotSupportedException("Target does not support text write back.");

                SaveImageContent(value);
                _imageContent = value;
            }
        }
        #endregion
        #region Text
        public String TextContent
        {
            get
            {
                if (_textContent == null)
                    _textContent = CreateTextContent();

                return _textContent;
            }
            set
            {
                if (IsReadOnly)
                    throw new NotSupportedException("Target does not support text write back.");

                // Saving happens first, so the cache only changes if the write succeeded.
                SaveTextContent(value);
                _textContent = value;
                _lineIndexer = null;
                _ignoreSetCache.Clear();
            }
        }
        #endregion
        #endregion

        #region IgnoreSets
        public IgnoreSetTypes SupportedIgnoreSetTypes
        {
            get
            {
                // Chooses the skippable comment styles from the lowercase extension; any unlisted
                // extension, including an empty one, gets only IgnoreLine.
                switch (FileExtension.ToLower())
                {
                    case ".vb":
                        return IgnoreSetTypes.IgnoreLine | IgnoreSetTypes.VBComment;
                    case ".cs":
                        return IgnoreSetTypes.IgnoreLine | IgnoreSetTypes.CSComment;
                    case ".html":
                        return IgnoreSetTypes.IgnoreLine | IgnoreSetTypes.HtmlComment;
                    case ".aspx":
                        return IgnoreSetTypes.IgnoreLine | IgnoreSetTypes.CSComment | IgnoreSetTypes.VBComment | IgnoreSetTypes.HtmlComment;
                    case ".sql":
                        return IgnoreSetTypes.IgnoreLine | IgnoreSetTypes.SqlComment;
                    default:
                        return IgnoreSetTypes.IgnoreLine;
                }
            }
        }

        public IList<IgnoreSet> GetIgnoreSet(IgnoreSetTypes types)
        {
            List<IgnoreSet> list = new List<IgnoreSet>();
            IgnoreSet set;
            // Walks every defined IgnoreSetTypes value and keeps those sharing a bit with the
            // requested flags; a zero-valued member could never match. Each set is built once from
            // TextContent and cached, so IgnoreLine | CSComment builds two sets on the first call
            // and returns the same instances afterwards.
            foreach (IgnoreSetTypes type in Enum.GetValues(typeof(IgnoreSetTypes)))
            {
                if ((types & type) > 0)
                {
                    if (!_ignoreSetCache.TryGetValue(type, out set))
                    {
                        set = IgnoreSetFactory.CreateByType(type, this.TextContent);
                        _ignoreSetCache.Add(type, set);
                    }
                    list.Add(set);
                }
            }
            return list;
        }
        #endregion

        #region LineIndexer
        public ILineIndexer LineIndexer
        {
            get
            {
                if (_lineIndexer == null)
                {
                    // Built once from TextContent on first use, which loads the text if it has not
                    // been read yet.
                    LineIndexer indexer = new LineIndexer();
                    _lineIndexer = indexer;
                    _lineIndexer.Content = this.TextContent;
                }
                return _lineIndexer;
            }
        }
        #endregion

        public TargetType TargetType
        {
            get { return _targetType; }
        }

        protected WebClient WebClient
        {
            get
            {
                // One WebClient serves every read and write of this target, for file and web URIs
                // alike.
                if (_webClient == null)
                    _webClient = new WebClient();
                return _webClient;
            }
        }

        protected Stream OpenRead(Uri uri)
        {
            try
            {
                return WebClient.OpenRead(uri);
            }
            catch (WebException ex)
            {
                // Access errors are rethrown as TargetException so snippet rules can report them
                // as a bail-out with just the message.
                throw new TargetException("Cannot read from target.", ex);
            }
        }

        protected Stream OpenWrite(Uri uri)
        {
            try
            {
                // Local files are written directly: on Mono a file upload through WebClient only
                // returns after the request's timeout.
                if (uri.IsFile)
                    return new FileStream(uri.LocalPath, FileMode.Create, FileAccess.Write);
                return WebClient.OpenWrite(uri);
            }
            catch (WebException ex)
            {
                throw new TargetException("Cannot write to target.", ex);
            }
        }

        #region Create Content
        protected Image CreateImageContent()
        {
            using (Stream stream = OpenRead(this.FileUri))
            {
                try
                {
                    // GDI+ needs the source stream open for the life of a Bitmap built from it, so
                    // the image is redrawn into a new 32-bit bitmap that owns its pixels before
                    // the stream is disposed.
                    Bitmap tempBitmap = new Bitmap(stream);
                    Bitmap result = new Bitmap(tempBitmap.Width, tempBitmap.Height, PixelFormat.Format32bppRgb);
                    using (Graphics g = Graphics.FromImage(result))
                    {
                        g.DrawImage(tempBitmap, 0, 0, tempBitmap.Width, tempBitmap.Height);
                        tempBitmap.Dispose();
                    }
                    return result;
                }
                catch (ArgumentException ex)
                {
                    // Bitmap throws ArgumentException for data it cannot decode; it is reported as
                    // a target error.
                    throw new TargetException("This is not a valid image file.", ex);
                }
            }
        }

        protected String CreateTextContent()
        {
            // Reads the whole resource with StreamReader's default encoding detection; disposing
            // the reader also closes the underlying stream.
            using (StreamReader reader = new StreamReader(OpenRead(this.FileUri)))
            {
                return reader.ReadToEnd();
            }
        }
        #endregion

        #region Save Content
        protected void SaveImageContent(Image image)
        {
            // The encoder is chosen from the file extension; with empty EncoderParameters the
            // codec's defaults apply.
            ImageCodecInfo info = ImageFormatHelper.FindByExtension(this.FileExtension);

            if (info == null)
                throw new NotSupportedException(String.Format("Extension {0} does not support image write back.", this.FileExtension));

            using (Stream stream = OpenWrite(this.FileUri))
            {
                image.Save(stream, info, new EncoderParameters());
                stream.Flush();
            }
        }

        protected void SaveTextContent(String content)
        {
            // The backup is taken only before the first write from this instance, so it holds the
            // text as it was before any rule changed it; a backup file left by an earlier run is
            // overwritten.
            if (Job.GetCurrentJob().IsBackUpEnabled && !hasBackup && _fileUri != null && _fileUri.IsFile)
            {
                System.IO.File.Copy(this.FilePath, this.FilePath + ".TorteRia_backup", true);
                hasBackup = true;
            }

            using (StreamWriter writer = new StreamWriter(OpenWrite(this.FileUri)))
            {
                writer.Write(content);
                writer.Flush();
            }
        }
        private bool hasBackup;
        #endregion
    }
}
