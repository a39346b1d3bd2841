namespace TinyIoC
{
    /// <summary>
    /// What to do when a named resolution finds nothing.
    /// </summary>
    public enum NamedResolutionFailureActions
    {
        AttemptUnnamedResolution,
        Fail
    };

    /// <summary>
    /// What to do when the requested type is not registered.
    /// </summary>
    public enum UnregisteredResolutionActions
    {
        AttemptResolve,
        Fail,
        GenericsOnly
    };
}
