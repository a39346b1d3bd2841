/*
 * Abstract loader that builds a Package from a full file path and takes a cancellation token.
 */
using System.Threading;

namespace ClpModel.Repos
{
    public abstract class ICXPRepository
    {
        public abstract Package LoadPackage(string fullPackageFilenameAndPath, CancellationToken ct);
    }
}
