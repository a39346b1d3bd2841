/*
 * Runs the settings screen. OnCreate builds a SettingsScreenVM over the IClpContext and wires
 * every toggle, most of them through Segment, which reports a tap only when it turns a segment on.
 * Each handler tells the view model, and most of them also set their own group of segments right
 * away. OnResume hands the activity to the view model as its ISettingsScreenController, and
 * OnPause ends that. The view model sets states, visibility and enabling through the controller
 * methods. _digits holds the precision that each of the three decimal segments stands for and
 * changes with the measurement system in SetPrecisionOptions, so the same segment can mean
 * different precisions.
 */
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using ClpCore;
using ClpCore.Dimensions;
using ClpCore.Formatting;
using ClpModel;
using ClpViewModel.Settings;

namespace ClpView.Droid
{
	/// <summary>
	/// The settings screen that RootTabsActivity's settings menu item starts. Each segment tells
	/// SettingsScreenVM of a change; the view model sets the controls' states back through
	/// ISettingsScreenController, and fires the prefs changed event when the screen goes away.
	/// </summary>
	[Activity (Label = "@string/menu_settings")]
	public class SettingsActivity : Activity, ISettingsScreenController
	{
		// The digits that segDecDigitsA, B and C stand for, per measurement system.
		static readonly int[] EnglishDigits = { 1, 2, 3 };
		/// <summary>
		/// Index i of these arrays is what the i-th decimal segment sends: English offers 1 to 3
		/// digits, metric 0 to 2.
		/// </summary>
		static readonly int[] MetricDigits = { 0, 1, 2 };

		SettingsScreenVM _vm;
		/// <summary>
		/// Holds the English digits until SetPrecisionOptions is first called, and only ever holds
		/// one of the two arrays above.
		/// </summary>
		int[] _digits = EnglishDigits;
		ToggleButton _segEnglish, _segMetric, _segWxL, _segLxW, _tbUseFractions;
		ToggleButton[] _segDecDigits;
		ToggleButton _segInches, _segFeet, _segYards, _segSqIn, _segSqFt;
		ToggleButton _segCutQty, _segXqty, _segAuto, _segManual;
		TextView _tvMeter, _tvSqM;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.Settings);
			_vm = new SettingsScreenVM(IocHelper.Container.Resolve<IClpContext>());

			// The system segments only tell the view model and leave their own states to it,
			// unlike the width segments that follow.
			_segEnglish = Segment(Resource.Id.segEnglish, () => _vm.UnitsChanged(MeasurementSystem.English));
			_segMetric = Segment(Resource.Id.segMetric, () => _vm.UnitsChanged(MeasurementSystem.Metric));
			_segWxL = Segment(Resource.Id.segWxL, () => { _vm.WidthFirstChanged(true); SetWidthFirst(true); });
			_segLxW = Segment(Resource.Id.segLxW, () => { _vm.WidthFirstChanged(false); SetWidthFirst(false); });
			_tbUseFractions = FindViewById<ToggleButton>(Resource.Id.tbUseFractions);
			// The tap has already flipped Checked, so the new value is the one sent.
			_tbUseFractions.Click += (sender, e) => _vm.UseFractionsChanged(_tbUseFractions.Checked);
			// Select passes each id's index, so each handler keeps its own i. There are three ids
			// to match the three entries of _digits.
			_segDecDigits = new[] { Resource.Id.segDecDigitsA, Resource.Id.segDecDigitsB, Resource.Id.segDecDigitsC }
				.Select((id, i) => Segment(id, () => {
					// _digits is read at tap time, so after a switch to metric the middle segment
					// sends 1 digit instead of 2.
					_vm.PrecisionChanged(_digits[i]);
					// This is a reference comparison, which works because _digits is always one of
					// the two static arrays.
					SetPrecisionOptions(_digits == MetricDigits, _digits[i]);
				})).ToArray();
			// Only the English lineal and area choices have segments; metric shows the meter and
			// square meter labels instead.
			_segInches = Segment(Resource.Id.segInches, () => LinealUnitsSelected(LinealUnits.Inches));
			_segFeet = Segment(Resource.Id.segFeet, () => LinealUnitsSelected(LinealUnits.Feet));
			_segYards = Segment(Resource.Id.segYards, () => LinealUnitsSelected(LinealUnits.Yards));
			_segSqIn = Segment(Resource.Id.segSqIn, () => AreaUnitsSelected(AreaUnits.SquareInches));
			_segSqFt = Segment(Resource.Id.segSqFt, () => AreaUnitsSelected(AreaUnits.SquareFeet));
			_segCutQty = Segment(Resource.Id.segCutQty, () => QtyStyleSelected(QtyDisplayStyle.CutAndQty));
			_segXqty = Segment(Resource.Id.segXqty, () => QtyStyleSelected(QtyDisplayStyle.QtyOnly));
			// ConditionalFormat has the value of Automatically, so SetCutTrackingMethod checks the
			// Auto segment for it.
			_segAuto = Segment(Resource.Id.segAuto, () => CutTrackingSelected(CutCountTrackingMethod.ConditionalFormat));
			_segManual = Segment(Resource.Id.segManual, () => CutTrackingSelected(CutCountTrackingMethod.Manual));
			_tvMeter = FindViewById<TextView>(Resource.Id.tvMeter);
			_tvSqM = FindViewById<TextView>(Resource.Id.tvSqM);

			FindViewById<Button>(Resource.Id.btnCutTrackHelp).Click += (sender, e) =>
				BDPopup.NewInstance(Resource.String.cut_track_help_title, Resource.String.cut_track_help_msg).Show(FragmentManager, "CutTrackHelp");
			// Shows the version of this assembly.
			FindViewById<TextView>(Resource.Id.tvVersion).Text = "Version " + typeof(SettingsActivity).Assembly.GetName().Version;
		}

		protected override void OnResume()
		{
			base.OnResume();
			_vm.ViewWillAppear(this);
		}

		protected override void OnPause()
		{
			base.OnPause();
			_vm.ViewDidDisappear();
		}

		ToggleButton Segment(int id, System.Action clicked)
		{
			var button = FindViewById<ToggleButton>(id);
			// A tap on the selected segment leaves the choice as it is (the tap has unchecked it).
			button.Click += (sender, e) => {
				// Checked is true only when the tap turned an off segment on, so only a new choice
				// is reported.
				if (button.Checked)
					clicked();
				else
					SegmentToggleButtonHelper.SetState(button, true);
			};
			return button;
		}

		void SetWidthFirst(bool widthFirst)
		{
			SegmentToggleButtonHelper.SetState(_segWxL, widthFirst);
			SegmentToggleButtonHelper.SetState(_segLxW, !widthFirst);
		}

		void LinealUnitsSelected(LinealUnits units)
		{
			_vm.LinealUnitsChanged(units);
			// These segments show only when the system is not metric, so isMetric is false here.
			SetLinealUnitsOptions(false, units);
		}

		void AreaUnitsSelected(AreaUnits units)
		{
			_vm.AreaUnitsChanged(units);
			SetAreaUnitsOptions(false, units);
		}

		void QtyStyleSelected(QtyDisplayStyle style)
		{
			_vm.QtyDisplayStyleChanged(style);
			SetPartQtyDisplayStyle(style);
		}

		/// <summary>A refused change has already been set back to Manual by the view model.</summary>
		void CutTrackingSelected(CutCountTrackingMethod method)
		{
			// A false result means the view model refused the method, and only a popup is shown.
			if (_vm.CutTrackingMethodChanged(method))
				SetCutTrackingMethod(method);
			else
				BDPopup.NewInstance(Resource.String.cut_track_help_title, Resource.String.cut_track_err_msg).Show(FragmentManager, "CutTrackError");
		}

		#region ISettingsScreenController

		public void SetMeasurementState(MeasurementSystem system, bool widthFirst)
		{
			SegmentToggleButtonHelper.SetState(_segEnglish, MeasurementSystem.English == system);
			SegmentToggleButtonHelper.SetState(_segMetric, MeasurementSystem.Metric == system);
			SetWidthFirst(widthFirst);
		}

		public void EnableUseFractions(bool enable, bool selectedValue)
		{
			_tbUseFractions.Enabled = enable;
			// The value is set even when the toggle is disabled.
			_tbUseFractions.Checked = selectedValue;
		}

		public void SetPrecisionOptions(bool isMetric, int selectedDigitsPrecision)
		{
			_digits = isMetric ? MetricDigits : EnglishDigits;
			for (int i = 0; i < _segDecDigits.Length; i++)
			{
				// The labels follow the digits: 2 gives "0.00" and 0 gives "0".
				_segDecDigits[i].Text = _digits[i] == 0 ? "0" : "0." + new string('0', _digits[i]);
				// A precision that is not among the current three leaves every segment off.
				SegmentToggleButtonHelper.SetState(_segDecDigits[i], _digits[i] == selectedDigitsPrecision);
			}
		}

		public void SetLinealUnitsOptions(bool isMetric, LinealUnits selectedUnits)
		{
			// Metric hides the three English segments and shows the meter label, and their states
			// are still set.
			var english = isMetric ? ViewStates.Gone : ViewStates.Visible;
			_segInches.Visibility = _segFeet.Visibility = _segYards.Visibility = english;
			_tvMeter.Visibility = isMetric ? ViewStates.Visible : ViewStates.Gone;
			SegmentToggleButtonHelper.SetState(_segInches, LinealUnits.Inches == selectedUnits);
			SegmentToggleButtonHelper.SetState(_segFeet, LinealUnits.Feet == selectedUnits);
			SegmentToggleButtonHelper.SetState(_segYards, LinealUnits.Yards == selectedUnits);
		}

		public void SetAreaUnitsOptions(bool isMetric, AreaUnits selectedUnits)
		{
			_segSqIn.Visibility = _segSqFt.Visibility = isMetric ? ViewStates.Gone : ViewStates.Visible;
			_tvSqM.Visibility = isMetric ? ViewStates.Visible : ViewStates.Gone;
			SegmentToggleButtonHelper.SetState(_segSqIn, AreaUnits.SquareInches == selectedUnits);
			SegmentToggleButtonHelper.SetState(_segSqFt, AreaUnits.SquareFeet == selectedUnits);
		}

		public void EnablePrecision(bool enable)
		{
			foreach (var segment in _segDecDigits)
				segment.Enabled = enable;
		}

		public void SetPartQtyDisplayStyle(QtyDisplayStyle partQtyDisplayStyle)
		{
			SegmentToggleButtonHelper.SetState(_segCutQty, QtyDisplayStyle.CutAndQty == partQtyDisplayStyle);
			SegmentToggleButtonHelper.SetState(_segXqty, QtyDisplayStyle.QtyOnly == partQtyDisplayStyle);
		}

		public void SetCutTrackingMethod(CutCountTrackingMethod trackingMethod)
		{
			// Every named member of CutCountTrackingMethod is 0 or 1, so each matches one of the
			// two segments.
			SegmentToggleButtonHelper.SetState(_segAuto, CutCountTrackingMethod.Automatically == trackingMethod);
			SegmentToggleButtonHelper.SetState(_segManual, CutCountTrackingMethod.Manual == trackingMethod);
		}

		#endregion
	}
}
