namespace Clp.Repos.Xml
{
    /// <summary>
    /// Status codes of a banded edge (BEI.Status).
    /// </summary>
    public static class BEIType
    {
        public const int None = 0;
    }
}
