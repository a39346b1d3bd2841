/*
 * One-method contract that callers use to have a controller refresh itself.
 */
namespace ClpViewModel.Diagrams
{
    public interface IDiagramDoneCtrl
    {
        void Update();
    }
}
