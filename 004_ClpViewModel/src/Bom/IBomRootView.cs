/*
 * View callbacks for the Bom root screen: main-thread updates, navigation, table reload.
 */
namespace ClpViewModel.Bom
{
    public interface IBomRootView
    {
        void CallUpdateOnMainThread();
        void PopToRoot();
        void ReloadSummaryTable();
    }
}
