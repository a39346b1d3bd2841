using Android.Graphics;

namespace ClpView.Droid
{
    /// <summary>
    /// Colors for the diagram view.
    /// </summary>
    public static class Skin
    {
        #region View Colors

        /// <summary>
        /// Background color for diagram view. 
        /// </summary>
        public static Color DiagramViewBackgroundColor = Color.Rgb(102, 140, 163);

        /// <summary>
        /// Inside color for unused stock before the inter-cut; white
        /// </summary>
        public static Color StockNoGrainColor = Color.Rgb(217, 227, 234);

        /// <summary>
        /// Inside color for unused stock after the inter-cut; gray
        /// </summary>
        public static Color StockGrainColor = Color.Rgb(199, 208, 214);
  
        /// <summary>
        /// Lines for stock edges; Light Blue
        /// </summary>
        public static Color StockTrimColor = Color.Rgb(153, 207, 225);

        /// <summary>
        /// Inside color for Parts; tan
        /// </summary>
        public static Color PartColor = Color.Rgb(238, 197, 138);

        /// <summary>
        /// Inside color for Parts that are selected; rust
        /// </summary>
        public static Color SelectedPartColor = Color.Rgb(235, 142, 98);

        /// <summary>
        /// Lines for stock dimensions; tan
        /// </summary>
        public static Color StockDimLineColor = Color.Rgb(238, 197, 138);

        /// <summary>
        /// Color of part edges; dark gray
        /// </summary>
        public static Color PartEdgeColor = Color.Rgb(51, 51, 51);

        /// <summary>
        /// Color of part numbers; gray
        /// </summary>
        public static Color PartNumColor = Color.Rgb(127, 127, 127);

        /// <summary>
        /// Color of part dimensions; dark blue
        /// </summary>
        public static Color PartDimensionColor = Color.Rgb(0, 64, 128);

        /// <summary>
        /// Color of slice dimensions; white
        /// </summary>
        public static Color SliceDimColor = Color.White;

        /// <summary>
        /// Foreground Color for text buttons, in their selected state; blue
        /// </summary>
        /// These should have been called "Colors" not "Skins", fixing that inconsistency would be a bit of work for
        /// purely aesthetic payoff.
        public static Color TextColorHighlight = Color.Rgb(0, 64, 128);

        #endregion
    }
}
