/*
 * Builds a table of every GDI+ image encoder and decoder keyed by class ID, once per process, and
 * looks codecs up by file extension. The static constructor fills the table before FindByExtension
 * can run, and each lookup scans the table linearly.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;

namespace CYVETO.CodeAuditor.Business
{
    /// <summary>
    /// Quick Helper Class to Find Image Formats
    /// </summary>
    public static class ImageFormatHelper
    {
        static Dictionary<Guid, ImageCodecInfo> codecs = new Dictionary<Guid, ImageCodecInfo>();
        private static void AddCodecs(ImageCodecInfo[] infos)
        {
            if (infos != null)
            {
                foreach (ImageCodecInfo info in infos)
                {
                    // A codec that both encodes and decodes has one class ID; this check keeps the
                    // first entry, so encoders win and Add never throws on a duplicate.
                    if (!codecs.ContainsKey(info.Clsid))
                    {
                        codecs.Add(info.Clsid, info);
                    }
                }
            }
        }

        static ImageFormatHelper()
        {
            AddCodecs(ImageCodecInfo.GetImageEncoders());
            AddCodecs(ImageCodecInfo.GetImageDecoders());
        }

        static Dictionary<string, List<ImageCodecInfo>> extensionMapping;

        /// <summary>
        /// Returns the currently supported information for a specific file extension.
        /// </summary>
        /// <param name="extension">Extension to look for.</param>
        /// <returns>ImageCodecInfo for the given extension.</returns>
        /// <remarks>Returns NULL when not found.</remarks>
        /// <example>FindByExtension(".jpg")</example>
        public static ImageCodecInfo FindByExtension(string extension)
        {
            // Returns the first codec whose semicolon-separated extension list has an entry equal
            // to the argument, with or without its leading wildcard, apart from letter case, or
            // null when none does.
            foreach (ImageCodecInfo info in codecs.Values)
            {
                string[] exts = info.FilenameExtension.Split(';');
                foreach(string ext in exts)
                {
                    if(String.Compare(extension, ext, true) == 0 || String.Compare(extension, ext.TrimStart('*'), true) == 0)
                    {
                        return info;
                    }
                }
            }
            return null;
        }
    }

}
