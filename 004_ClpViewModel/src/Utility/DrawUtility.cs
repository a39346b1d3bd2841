/*
 * Chooses a font size by draw scale: min below 1.5, rounded midpoint below 2, otherwise max.
 */
using System;

namespace ClpViewModel.Utility
{
    public static class DrawUtility
    {
        public static float FontSizeForScale(float scale, float min, float max)
        {
            if (scale < 1.5f)
                return min;

            if (scale < 2f)
            {
                var mid = (min + max) / 2;

                // Math.Round rounds halves to even: min 8 and max 13 give 10.5, which becomes 10.
                return (float)Math.Round(mid);
            }

            return max;
        }
    }
}
