/*
 * Turns a GeometryStyle into the GeometryStyleFlags member of the same name.
 */
using System;

namespace ClpModel
{
    public static class GeometryUtil
    {
        public static GeometryStyleFlags FlagsForStyle(GeometryStyle style)
        {
            switch(style)
            {
                case GeometryStyle.Standard:
                    return GeometryStyleFlags.Standard;
                case GeometryStyle.RipCuts:
                    return GeometryStyleFlags.RipCuts;
                case GeometryStyle.CrossCuts:
                    return GeometryStyleFlags.CrossCuts;
                case GeometryStyle.MaxSideOffcut:
                    return GeometryStyleFlags.MaxSideOffcut;
                case GeometryStyle.MaxBottomOffcut:
                    return GeometryStyleFlags.MaxBottomOffcut;
                case GeometryStyle.Manual:
                    return GeometryStyleFlags.Manual;
                default:
                    // Any value other than the six listed styles throws instead of mapping to a
                    // default flag.
                    throw new ArgumentOutOfRangeException("style");
            }
        }
    }
}
