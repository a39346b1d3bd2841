/*
 * Declares one parameterless OnStartup hook for implementers to supply.
 */
namespace ClpModel.Helpers
{
    public interface IStartupHelper
    {
        void OnStartup();
    }
}
