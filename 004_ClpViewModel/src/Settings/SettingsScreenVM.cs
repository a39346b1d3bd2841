/*
 * Connects a settings screen to the user preferences and to the active project's cut tracking
 * setting. ViewWillAppear attaches the controller and pushes every section's current state to it.
 * Each change handler writes one setting, mostly into the UserPrefs.Instance singleton, and marks
 * the screen dirty. Several handlers then refresh parts of the UI, so they must only run while a
 * controller is attached. ViewDidDisappear detaches the controller and fires one preferences
 * changed event if anything was edited.
 */
using System;
using ClpCore;
using ClpCore.Dimensions;
using ClpModel;

namespace ClpViewModel.Settings
{
    /// <summary>
    /// Receives display state; each setter says which options to offer or whether to enable, plus
    /// the value to show as selected.
    /// </summary>
    public interface ISettingsScreenController
    {
        void SetMeasurementState(MeasurementSystem system, bool widthFirst);
        void EnableUseFractions(bool enable, bool selectedValue);
        void SetPrecisionOptions(bool isMetric, int selectedDigitsPrecision);
        void SetLinealUnitsOptions(bool isMetric, LinealUnits selectedUnits);
        void SetAreaUnitsOptions(bool isMetric, ClpCore.Formatting.AreaUnits selectedUnits);
        void EnablePrecision(bool enable);
        void SetPartQtyDisplayStyle(QtyDisplayStyle partQtyDisplayStyle);
        void SetCutTrackingMethod(CutCountTrackingMethod trackingMethod);
    }

    public class SettingsScreenVM
    {
        /// <summary>
        /// Null until ViewWillAppear and again after ViewDidDisappear; the UI update methods
        /// dereference it directly.
        /// </summary>
        private ISettingsScreenController _controller;
        private readonly IClpContext _context;
        /// <summary>
        /// Set by each change handler except a rejected cut tracking choice, so listeners get one
        /// changed event per visit instead of one per edit.
        /// </summary>
        private bool _isDirty; 

        public SettingsScreenVM(IClpContext context)
        {
            _context = context;
        }

        public void ViewWillAppear(ISettingsScreenController controller)
        {
            _controller = controller;
            UpdateAllUIState();
        }

        public void ViewDidDisappear()
        {
            // The broadcast happens once on leaving, and the flag is reset so a later visit
            // without edits fires nothing.
            _controller = null;
            if (_isDirty)
            {
                UserPrefs.Instance.FireChangedEvent();
                _isDirty = false;
            }
        }

        public void UnitsChanged(MeasurementSystem system)
        {
            _isDirty = true;
            // Fraction availability, precision and unit lists all depend on the measurement
            // system, so every section is refreshed.
            UserPrefs.Instance.ResetDefaultDimFormatters(system);
            UpdateAllUIState();
        }

        public void UseFractionsChanged(bool useFractions)
        {
            _isDirty = true;
            UserPrefs.Instance.SetEnglishFormatUseFractions(useFractions);
            // Precision enablement depends on IsFractional, so only that section needs refreshing.
            UpdatePrecisionUIState();
        }

        #region ui state
        private void UpdateAllUIState()
        {
            UpdateMeasurementsState();
            UpdateUseFractionsUIState();
            UpdatePrecisionUIState();
            UpdateStatsUnitsUIState();
            UpdatePartsUIState();
        }

        private void UpdateMeasurementsState()
        {
            // The controller works in width-first terms, the inverse of the stored IsLxW flag;
            // WidthFirstChanged inverts it back.
            _controller.SetMeasurementState(UserPrefs.Instance.DimFormatter.System, !UserPrefs.Instance.IsLxW);
        }

        private void UpdateUseFractionsUIState()
        {
            var dfmt = UserPrefs.Instance.DimFormatter;
            // Fractions apply only to English measurement, so metric disables the switch while
            // still passing the stored value.
            bool enable = MeasurementSystem.English == dfmt.System;
            bool selectedValue = dfmt.IsFractional;
            _controller.EnableUseFractions(enable, selectedValue);
        }

        private void UpdatePrecisionUIState()
        {
            DimensionPreFormatter dfmt = UserPrefs.Instance.DimFormatter;

            bool showMetricDecimalDigits = MeasurementSystem.Metric == dfmt.System;
            // Reduces to metric or not fractional: English with fractions is the only case where
            // precision is disabled.
            _controller.EnablePrecision(showMetricDecimalDigits || (!showMetricDecimalDigits && !dfmt.IsFractional));

            int selectedVal = dfmt.GetNumDecimalDigits();
            // English decimals show at least one digit: a formatter reporting 0 digits shows 2 as
            // selected, while metric passes 0 unchanged.
            if (!showMetricDecimalDigits && selectedVal < 1)
                selectedVal = 2;
            _controller.SetPrecisionOptions(showMetricDecimalDigits, selectedVal);
        }

        private void UpdateStatsUnitsUIState()
        {
            var isMetric = (UserPrefs.Instance.DimFormatter.System == MeasurementSystem.Metric);
            _controller.SetLinealUnitsOptions(isMetric, UserPrefs.Instance.ReportsLinealUnitsConverter.Units);
            _controller.SetAreaUnitsOptions(isMetric, UserPrefs.Instance.ReportsAreaUnitsConverter.Units);
        }

        private void UpdatePartsUIState()
        {
            _controller.SetPartQtyDisplayStyle(UserPrefs.Instance.PartQtyDisplayStyle);

            // Read from the active package's project rather than UserPrefs, so an active package
            // with a project is required here.
            var method = _context.ActivePackage.Project.Settings.CutTrackingMethod;
            _controller.SetCutTrackingMethod(method);
        }
        #endregion

        public void WidthFirstChanged(bool isWidthFirst)
        {
            _isDirty = true;
            UserPrefs.Instance.IsLxW = !isWidthFirst;
        }

        public void QtyDisplayStyleChanged(QtyDisplayStyle style)
        {
            _isDirty = true;
            UserPrefs.Instance.PartQtyDisplayStyle = style;
        }

        public bool CutTrackingMethodChanged(CutCountTrackingMethod method)
        {
            var pkg = _context.ActivePackage;
            // Conditional format is refused when the package doesn't enable automatic cut
            // tracking: the controller snaps back to Manual, nothing is marked dirty, and false
            // reports the rejection.
            if (!pkg.IsEnableAutoCutPartTracking && method == CutCountTrackingMethod.ConditionalFormat)
            {
                // The user has tapped conditional format and that's not allowed
                // based on project settings.
                _controller.SetCutTrackingMethod(CutCountTrackingMethod.Manual);
                return false;
            }

            _isDirty = true;
            // Accepted methods go through the context because the value is read back from the
            // project's settings.
            _context.UpdateCutCountTrackingMethod(method);
            return true;
        }

        public void PrecisionChanged(int digitsPrecision)
        {
            _isDirty = true;
            UserPrefs.Instance.SetDimDisplayPrecision(digitsPrecision);
        }

        public void LinealUnitsChanged(LinealUnits units)
        {
            _isDirty = true;
            LinealUnitsConverter converter = null;

            // Millimeters returns early, leaving the current converter in place; a value outside
            // the listed cases throws InvalidOperationException.
            switch (units)
            {
                case LinealUnits.Inches:
                    converter = new LinealInchesConverter();
                    break;
                case LinealUnits.Feet:
                    converter = new LinealFeetConverter();
                    break;
                case LinealUnits.Yards:
                    converter = new LinealYardsConverter();
                    break;
                case LinealUnits.Millimeters:
                    return;
                default:
                    throw new InvalidOperationException();
            }

            // ConditionalFormatLength in ViewModelSvcs reads this converter, so its lengths switch
            // units immediately.
            UserPrefs.Instance.ReportsLinealUnitsConverter = converter;
        }

        public void AreaUnitsChanged(ClpCore.Formatting.AreaUnits units)
        {
            _isDirty = true;
            ClpCore.Formatting.AreaUnitsConverter converter = null;

            switch (units)
            {
                case ClpCore.Formatting.AreaUnits.SquareInches:
                    converter = new ClpCore.Formatting.SquareInchesConverter();
                    break;
                case ClpCore.Formatting.AreaUnits.SquareFeet:
                    converter = new ClpCore.Formatting.SquareFeetConverter();
                    break;
                case ClpCore.Formatting.AreaUnits.SquareMeters:
                    return;
                default:
                    throw new InvalidOperationException();
            }

            // FormatArea in ViewModelSvcs reads this converter for its area text.
            UserPrefs.Instance.ReportsAreaUnitsConverter = converter;
        }
    }
}
