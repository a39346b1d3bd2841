using System.Collections.Generic;

namespace ClpCore.Platform
{
    /// <summary>
    /// A set that keeps its items sorted; Add returns false when the item is already present.
    /// </summary>
    public interface BDSortedSet<T> : IEnumerable<T>
    {
        bool Add(T item);
    }

    /// <summary>
    /// Creates the collections that the platform provides; a platform registers its helper as Instance.
    /// </summary>
    public abstract class PCLHelper
    {
        public static PCLHelper Instance { get; set; }

        public abstract BDSortedSet<T> CreateSortedSet<T>();

        public void NoOpToAvoidCompilerWarning()
        {
        }
    }
}
