/*
 * Declares three cell styles as an enum; zero, the default value, is DimLabelCell.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using TinyIoC;

namespace ClpView.Droid
{
    public enum BDCellStyle
    {
        DimLabelCell,
        MultilineCell,
        NumericLabelCell
    };
}
