/*
 * Formats a byte count as a short string, dividing by 1024 per step, e.g. 1536 gives "1.5 KB".
 */
using System;

namespace MyLib
{
    public static class FileSizeConverter
    {
        static string[] sizes = { "B", "KB", "MB", "GB" };

        public static string ConvertSize(double fileSize)
        {
            double len = fileSize;
            int order = 0;

            // Stops at GB, so larger values stay in GB.
            while (len >= 1024 && order + 1 < sizes.Length)
            {
                order++;
                len /= 1024;
            }

            return String.Format("{0:0.##} {1}", len, sizes[order]);
        }

    }
}
