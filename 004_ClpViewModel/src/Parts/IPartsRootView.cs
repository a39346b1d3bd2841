/*
 * View callbacks for the parts root screen, including showing a part's detail for a summary row.
 */
using ClpCore.Parts;

namespace ClpViewModel.Parts
{
    public interface IPartsRootView
    {
        void CallUpdateOnMainThread();
        void PopToRoot();
        void ReloadSummaryTable();
        void ShowPartDetail(PartStyle style, int summaryRow);
    }
}
