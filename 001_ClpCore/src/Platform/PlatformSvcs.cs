using System;
using System.Globalization;

namespace ClpCore.Platform
{
    /// <summary>
    /// The services a platform hands to the core.
    /// </summary>
    public interface PlatformSvcs
    {
        IFileSvc FileSvc { get; }
        IPrefsSvc PrefsSvc { get; }
        CultureInfo CurrentUICulture { get; }
        string GetShortDateString(DateTime dt);
    }
}
