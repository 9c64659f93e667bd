/*
 * Loads images that are embedded in the assembly as manifest resources, each found by a short name
 * under the qualenex.SnippetCompiler.Resources prefix. Every named property calls GetImage again, so
 * each read decodes a new Image from the resource instead of returning a stored one. Callers that
 * read a property repeatedly get separate objects. Both PNG and BMP resources are used, and the
 * commands in this code that show BMP icons declare magenta as their transparency color.
 */
using System;
using System.Resources;
using System.Reflection;
using System.IO;
using System.Drawing;

namespace qualenex.SnippetCompiler
{
    class Images
    {
        /// <summary>
        /// The short name is joined to the prefix, so "Images.Save.png" becomes
        /// "qualenex.SnippetCompiler.Resources.Images.Save.png". Manifest resource names are
        /// case-sensitive, so the name must match the embedded name exactly.
        /// </summary>
        public static Image GetImage(String shortName) {
            Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream("qualenex.SnippetCompiler.Resources." + shortName);

            Image loaded = Image.FromStream(s);
            Image img = new Bitmap(loaded);
            loaded.Dispose();
            s.Close();
            return img;
        }

        public static Image NewFile {
            get { return Images.GetImage(@"Images.NewFile.png"); }
        }

        public static Image Open {
            get { return Images.GetImage(@"Images.Open.png"); }
        }

        public static Image Save {
            get { return Images.GetImage(@"Images.Save.png"); }
        }

        public static Image Copy {
            get { return Images.GetImage(@"Images.Copy.png"); }
        }

        public static Image Paste {
            get { return Images.GetImage(@"Images.Paste.png"); }
        }

        public static Image Find {
            get { return Images.GetImage(@"Images.Find.bmp"); }
        }

        public static Image FindNext {
            get { return Images.GetImage(@"Images.FindNext.bmp"); }
        }

        public static Image Output {
            get { return Images.GetImage(@"Images.Output.png"); }
        }

        /// <summary>
        /// This property is named Mail but reads the Email.png resource.
        /// </summary>
        public static Image Mail {
            get { return Images.GetImage(@"Images.Email.png"); }

        }

        public static Image Folder {
            get { return Images.GetImage(@"Images.FolderClosed.png"); }
        }

        public static Image Start {
            get { return Images.GetImage(@"Images.Start.png"); }
        }

        public static Image StartAll {
            get { return Images.GetImage(@"Images.StartAll.png"); }
        }

        public static Image Build {
            get { return Images.GetImage(@"Images.Build.png"); }
        }

        public static Image BuildAll {
            get { return Images.GetImage(@"Images.BuildAll.png"); }
        }

        public static Image SaveAll {
            get { return Images.GetImage(@"Images.SaveAll.png"); }
        }

        /// <summary>
        /// KillProcess reads the Stop.bmp resource and YourFeedback reads Envelope.bmp, so the
        /// property names differ from the file names.
        /// </summary>
        public static Image KillProcess {
            get { return Images.GetImage(@"Images.Stop.bmp"); }
        }

        public static Image Internet {
            get { return Images.GetImage(@"Images.Globe.png"); }
        }

        public static Image YourFeedback {
            get { return Images.GetImage(@"Images.Envelope.bmp"); }
        }

        public static Image Website {
            get { return Images.GetImage(@"Images.Web.bmp"); }
        }

        public static Image Help {
            get { return Images.GetImage(@"Images.Help.bmp"); }
        }
    }
}
