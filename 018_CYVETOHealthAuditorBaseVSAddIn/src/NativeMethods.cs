/*
 * Plays a sound file without waiting for it to end: through winmm's PlaySound on Windows, and
 * through SoundPlayer where winmm is missing (Mono on Linux). The audit swallows any failure, so a
 * machine without sound still finishes.
 */
using System;
using System.Runtime.InteropServices;

namespace CYVETO.HealthAuditor.BaseVSAddIn
{
    internal sealed class NativeMethods
    {
        private const int SND_ASYNC = 0x0001;
        private const int SND_NODEFAULT = 0x0002;
        private const int SND_FILENAME = 0x00020000;

        private NativeMethods()
        { }

        [DllImport("winmm.dll", CharSet = CharSet.Auto)]
        private static extern bool PlaySound(string pszSound, IntPtr hmod, int fdwSound);

        public static void Play(string fileName)
        {
            try
            {
                PlaySound(fileName, IntPtr.Zero, SND_ASYNC | SND_NODEFAULT | SND_FILENAME);
            }
            catch (DllNotFoundException)
            {
                new System.Media.SoundPlayer(fileName).Play();
            }
        }
    }
}
