/*
 * Counts a string's width in byte units: two for each char above 255 and one for any other, so
 * "a中" gives 3, and null or "" gives 0.
 */
namespace Alnonex.Framework.EvviTor
{
    internal static class EncodingUtility
    {
        internal static int GetByteCount(string s)
        {
            if (string.IsNullOrEmpty(s))
                return 0;

            int count = 0;
            foreach (char c in s)
            {
                if (c > 255)
                    count = count + 2;
                else
                    count++;
            }

            return count; 
        }
    }
}
