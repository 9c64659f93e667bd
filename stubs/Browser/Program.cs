// Stand-in for a web browser (Internet Explorer or the user's default browser), for hosts whose
// shell has no handler for web addresses, report files or folders. It opens nothing: it prints
// each address, file or folder it is asked to open and appends it, with the time, to a log file
// (the BROWSER_LOG environment variable, else Browser.log in the temporary folder), so a caller
// can see what would have been shown. A missing file or folder is reported and gives exit code 2.
using System;
using System.IO;

namespace Browser
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string log = Environment.GetEnvironmentVariable("BROWSER_LOG");
            if (String.IsNullOrEmpty(log))
                log = Path.Combine(Path.GetTempPath(), "Browser.log");

            int exitCode = 0;
            foreach (string arg in args)
            {
                string target = arg.Trim('"');
                bool isAddress = target.IndexOf("://", StringComparison.Ordinal) > 0;
                bool exists = isAddress || File.Exists(target) || Directory.Exists(target);
                string line = String.Format("{0:s}\t{1}{2}", DateTime.Now, target, exists ? "" : "\t(not found)");
                Console.WriteLine("Browser (stand-in) opens: " + target + (exists ? "" : " (not found)"));
                // Browsers started together take turns: each writes at the end while it holds the
                // log's lock.
                using (FileStream stream = new FileStream(log, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite))
                {
                    for (int i = 0; ; i++)
                    {
                        try { stream.Lock(0, 1); break; }
                        catch (IOException) when (i < 1000) { System.Threading.Thread.Sleep(10); }
                    }
                    stream.Seek(0, SeekOrigin.End);
                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(line + Environment.NewLine);
                    stream.Write(bytes, 0, bytes.Length);
                }
                if (!exists)
                    exitCode = 2;
            }
            return exitCode;
        }
    }
}
