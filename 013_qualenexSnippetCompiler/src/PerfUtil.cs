/*
 * High-resolution timing with the Windows performance counter. The counter frequency is read once
 * in the static constructor, and elapsed time is the tick difference divided by that frequency.
 */
using System.Runtime.InteropServices;

namespace qualenex.SnippetCompiler
{
    class PerfUtil
    {
        static PerfUtil() {
            QueryPerformanceFrequency(ref _frequency);
        }

        static long _frequency;

        public static long QueryPerformanceCounter() {
            long counter = 0;
            QueryPerformanceCounter(ref counter);

            return counter;
        }

        public static float GetElapsedSeconds(long start) {
            long end = PerfUtil.QueryPerformanceCounter();

            // With a frequency of 10,000,000 and 25,000,000 ticks elapsed, this gives 2.5 seconds.
            return (float)(end - start) / _frequency;
        }

        [DllImport("KERNEL32")]
        private static extern bool QueryPerformanceCounter(ref long lpPerformanceCount);

        [DllImport("KERNEL32")]
        private static extern bool QueryPerformanceFrequency(ref long lpFrequency);
    }
}
