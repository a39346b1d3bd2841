/*
 * Wraps the platform preferences service as the app's user settings. The constructor reads the
 * stored first-run flag, dimension display style, decimal digits and report unit IDs, and builds a
 * formatter and two unit converters from them. It then records itself as the static Instance, so
 * Instance is null until one object has been built and afterwards refers to the latest one.
 * Boolean settings are read from the service on every get, while the formatter and converters are
 * cached in fields. Every setter writes through and synchronizes, but PrefsChanged fires only when
 * a caller invokes FireChangedEvent.
 */
using System;
using ClpCore;
using ClpCore.Dimensions;
using ClpCore.Formatting;
using ClpCore.Platform;

namespace ClpModel
{
    public class UserPrefs : IUserPrefs
    {
        private readonly PlatformSvcs _platformSvc;

        private const string RUN_BEFORE_ANY = "RunBeforeAny";
        private const string FIRST_TIME_INFO_SHOWN = "FirstTimeInfoShown";
        private const string SORT_PROJECTS_BY_DATE = "SortProjDate";
        private const string IS_LxW = "IsLxW";
        private const string DIM_FORMATTER = "DimFormatter";
        private const string LINEAL_UNITS = "LinealUnits";
        private const string AREA_UNITS = "AreaUnits";
        /// <summary>
        /// This key is public, unlike the others, so its string is reachable from outside the
        /// class.
        /// </summary>
        public const string DISABLE_CRASH_REPORTING = "DisableCrashReporting";
        private const string DISPLAY_STYLE_CUT_AND_QTY = "CutAndQtyDisplayStyle";
        /// <summary>
        /// Computed once at construction and not re-read from the service afterwards.
        /// </summary>
        private bool _firstRun;
        private const string DIM_DISPLAY_STYLE = "DimDisplayStyle";
        private const string NUM_DECIMAL_DIGITS = "NumDecimalDigits";
        private DimensionPreFormatter _dimFormatter;
        private LinealUnitsConverter _reportsLinealUnitsConverter;

        private AreaUnitsConverter _areaUnitsConverter;

        private static IUserPrefs _instance;

        public UserPrefs(PlatformSvcs platformSvc)
        {
            _platformSvc = platformSvc;
            InitFromPrefs();
            // Assigned only after InitFromPrefs returns, so a throw while reading prefs leaves
            // Instance unchanged.
            _instance = this;
        }

        public static IUserPrefs Instance
        {
            get { return _instance; }
        }

        private IPrefsSvc PrefsSvc
        {
            get { return _platformSvc.PrefsSvc; }
        }

        public event Action PrefsChanged;
        public void FireChangedEvent()
        {
            // Returns quietly when no handler is attached, since invoking a null delegate would
            // throw NullReferenceException.
            if (null == PrefsChanged)
            {
                return;
            }
            PrefsChanged();
        }

        private void InitFromPrefs()
        {
            CheckIsFirstRunAnyVersionAndSet();
            // The stored int is cast straight to the enum and combined with the current UI
            // culture, which is itself never stored.
            DimensionDisplayStyle dimDisplayStyle = (DimensionDisplayStyle) PrefsSvc.GetIntPref(DIM_DISPLAY_STYLE);
            int numDecimalDigits = PrefsSvc.GetIntPref(NUM_DECIMAL_DIGITS);
            _dimFormatter = DimensionPreFormatter.CreateForDisplayStyle(dimDisplayStyle, 
                _platformSvc.CurrentUICulture, numDecimalDigits);
            _reportsLinealUnitsConverter = LinealUnitsConverter.FromDeserID(PrefsSvc.GetIntPref(LINEAL_UNITS));
            _areaUnitsConverter = AreaUnitsConverter.FromDeserID(PrefsSvc.GetIntPref(AREA_UNITS));
        }

        private void CheckIsFirstRunAnyVersionAndSet()
        {
            // A first run writes the flag as true and synchronizes at once, so IsFirstRun is true
            // only in the process that first found the flag unset, and later launches read false.
            _firstRun = !(_platformSvc.PrefsSvc.GetBoolPref(RUN_BEFORE_ANY));
            if (_firstRun)
            {
                _platformSvc.PrefsSvc.SetBoolPref(RUN_BEFORE_ANY, true);
                _platformSvc.PrefsSvc.SynchronizePrefs();
            }
        }

        public bool IsFirstTimeInfoAlreadyShown
        {
            get { return _platformSvc.PrefsSvc.GetBoolPref(FIRST_TIME_INFO_SHOWN); }
            set
            {
                _platformSvc.PrefsSvc.SetBoolPref(FIRST_TIME_INFO_SHOWN, value);
                _platformSvc.PrefsSvc.SynchronizePrefs();
            }
        }

        // The 1st time run flag preference must be reset in order to properly
        // test the first-run components; after resetting, quit and restart.
        public void TestingResetFirstRunFlags()
        {
            _platformSvc.PrefsSvc.SetBoolPref(RUN_BEFORE_ANY, false);
            IsFirstTimeInfoAlreadyShown = false;
            _platformSvc.PrefsSvc.SynchronizePrefs();
            // Clearing _firstRun keeps the current session from reporting a first run, while the
            // cleared stored flag makes the next launch do so.
            _firstRun = false;
        }

        public bool IsFirstRun
        {
            get { return _firstRun; }
        }


        public bool IsSortProjectsByDate
        {
            get { return PrefsSvc.GetBoolPref(SORT_PROJECTS_BY_DATE); }
            set
            {
                PrefsSvc.SetBoolPref(SORT_PROJECTS_BY_DATE, value);
                PrefsSvc.SynchronizePrefs();
            }
        }

        public bool IsLxW
        {
            get { return PrefsSvc.GetBoolPref(IS_LxW); }
            set
            {
                PrefsSvc.SetBoolPref(IS_LxW, value);
                PrefsSvc.SynchronizePrefs();
            }
        }

        public QtyDisplayStyle PartQtyDisplayStyle
        {
            get
            {
                // The style is stored as one bool, so any value other than CutAndQty written by
                // the setter reads back as QtyOnly.
                return PrefsSvc.GetBoolPref(DISPLAY_STYLE_CUT_AND_QTY) 
                    ? QtyDisplayStyle.CutAndQty 
                    : QtyDisplayStyle.QtyOnly;
            }
            set
            {
                PrefsSvc.SetBoolPref(DISPLAY_STYLE_CUT_AND_QTY, QtyDisplayStyle.CutAndQty == value);
                PrefsSvc.SynchronizePrefs();
            }
        }

        public bool DisableCrashReporting
        {
            get { return PrefsSvc.GetBoolPref(DISABLE_CRASH_REPORTING); }
            set
            {
                PrefsSvc.SetBoolPref(DISABLE_CRASH_REPORTING, value);
                PrefsSvc.SynchronizePrefs();
            }
        }

        public DimensionPreFormatter DimFormatter
        {
            get { return _dimFormatter; }
            set
            {
                // The cached formatter is replaced first, then its style and digit count are
                // persisted. InitFromPrefs rebuilds the formatter from these two values on the
                // next start.
                _dimFormatter = value;
                PrefsSvc.SetIntPref(DIM_DISPLAY_STYLE, (int) _dimFormatter.Style);
                PrefsSvc.SetIntPref(NUM_DECIMAL_DIGITS, _dimFormatter.GetNumDecimalDigits());
                PrefsSvc.SynchronizePrefs();
            }
        }

        public LinealUnitsConverter ReportsLinealUnitsConverter
        {
            get { return _reportsLinealUnitsConverter; }
            set
            {
                _reportsLinealUnitsConverter = value;
                // Only the converter's DeserID is persisted, and FromDeserID rebuilds the
                // converter on startup.
                PrefsSvc.SetIntPref(LINEAL_UNITS, _reportsLinealUnitsConverter.DeserID);
                PrefsSvc.SynchronizePrefs();
            }
        }

        public AreaUnitsConverter ReportsAreaUnitsConverter
        {
            get { return _areaUnitsConverter; }
            set
            {
                _areaUnitsConverter = value;
                PrefsSvc.SetIntPref(AREA_UNITS, _areaUnitsConverter.DeserID);
                PrefsSvc.SynchronizePrefs();                
            }
        }

        public void ResetDefaultDimFormatters(MeasurementSystem system)
        {
            // Any system other than Metric gets the English defaults.
            if (system == MeasurementSystem.Metric)
            {
                InitDefaultMetricDimFormatters();
            }
            else
            {
                InitDefaultEnglishDimFormatters();
            }
        }

        private void InitDefaultMetricDimFormatters()
        {
            int numDecimalDigits = 0;
            // Metric uses millimetres with no decimals and meters for reports. Each assignment
            // goes through a property setter, so the three settings are persisted and synchronized
            // one by one.
            DimFormatter = DimensionPreFormatter.CreateForDisplayStyle(DimensionDisplayStyle.Mm,
                _platformSvc.CurrentUICulture, numDecimalDigits);
            ReportsLinealUnitsConverter = new LinealMetersConverter();
            ReportsAreaUnitsConverter = new SquareMetersConverter();
        }

        protected void InitDefaultEnglishDimFormatters()
        {
            int numDecimalDigits = 2;
            // English uses inches with two decimal digits and feet for reports.
            DimFormatter = DimensionPreFormatter.CreateForDisplayStyle(DimensionDisplayStyle.Inches,
                _platformSvc.CurrentUICulture, numDecimalDigits);
            ReportsLinealUnitsConverter = new LinealFeetConverter();
            ReportsAreaUnitsConverter = new SquareFeetConverter();
        }

        /// <summary>
        /// Fractions is a weird way to put it - mixed style resembling imperial
        /// system measurements vs. decimal inches.
        /// </summary>
        public void SetEnglishFormatUseFractions(bool fractions)
        {
            // Fractions select Inches with 0 decimal digits, otherwise InchesDecimal with 2.
            DimFormatter = fractions ? 
                DimensionPreFormatter.CreateForDisplayStyle(DimensionDisplayStyle.Inches,
                _platformSvc.CurrentUICulture, 0) : 
                DimensionPreFormatter.CreateForDisplayStyle(DimensionDisplayStyle.InchesDecimal,
                _platformSvc.CurrentUICulture, 2);
        }

        public void SetDimDisplayPrecision(int digitsPrecision)
        {
            // The style comes from the stored pref, which the DimFormatter setter keeps in step
            // with the cached formatter, so only the digit count changes.
            DimensionDisplayStyle dimDisplayStyle = (DimensionDisplayStyle) PrefsSvc.GetIntPref(DIM_DISPLAY_STYLE);
            DimFormatter = DimensionPreFormatter.CreateForDisplayStyle(dimDisplayStyle, 
                _platformSvc.CurrentUICulture, digitsPrecision);
        }
    }
}
