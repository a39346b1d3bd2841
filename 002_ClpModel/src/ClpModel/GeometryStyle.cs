/*
 * Defines geometry styles twice: as sequential values for one choice, and as power-of-two flags
 * that combine several styles in one value.
 */
using System;

namespace ClpModel
{
    public enum GeometryStyle
    {
        Standard = 0,
        RipCuts = 1,
        CrossCuts = 2,
        MaxSideOffcut = 3,
        MaxBottomOffcut = 4,
        Manual = 5
    }

    /// <summary>
    /// The flag values do not match the GeometryStyle values, so converting between the two needs a
    /// mapping rather than a cast.
    /// </summary>
    [Flags]
    public enum GeometryStyleFlags
    {
        None = 0,
        Standard = 1,
        RipCuts = 2,
        CrossCuts = 4,
        MaxSideOffcut = 8,
        MaxBottomOffcut = 16,
        Manual = 32
    }
}
