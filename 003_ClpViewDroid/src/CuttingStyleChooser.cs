/*
 * Shows a small dialog of radio buttons, one per cutting style, for a single diagram. NewInstance
 * packs the diagram index and selected part ordinal into Arguments. OnCreate resolves the shared
 * DiagramsRootVM and uses those two values to look up the diagram view model. OnCreateView
 * inflates the layout and ties each button to a GeometryStyle. Picking a button sets the diagram's
 * current cutting style and invalidates the detail diagram surface in the host activity so it
 * repaints. OnStart fixes the dialog width at 250 dp.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ClpModel;
using ClpViewModel.Diagrams;

namespace ClpView.Droid
{
	/// <summary>
	/// Popup list radio button selection UI for cutting styles currently available.
	/// </summary>
	public class CuttingStyleChooser : DialogFragment
	{
		#region Private Members

		private const string KeyDiagramIndex = "diagram_index";
		private const string KeySelectedPartOrdinal = "sel_part_ordinal";

		private DiagramsRootVM _vm;
		private DiagramVM _diagram;

		#endregion

		#region Activity and View Override Methods

		//factory method
		public static CuttingStyleChooser NewInstance(int diagramIndex, uint selectedPartOrdinal)
		{
			var args = new Bundle();
			args.PutInt(KeyDiagramIndex, diagramIndex);
			// The ordinal is a uint, and a uint above int.MaxValue would not fit PutInt, so it is
			// stored as a long; OnCreate casts it back to uint.
			args.PutLong(KeySelectedPartOrdinal, selectedPartOrdinal);
			return new CuttingStyleChooser { Arguments = args };
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			RetainInstance = true;
			_vm = IocHelper.Resolve().DiagramsRootVM;

			var diagramIndex = Arguments.GetInt(KeyDiagramIndex);
			var selOrdinal = (uint)Arguments.GetLong(KeySelectedPartOrdinal);
			// The index and ordinal must name a diagram that GetDetailDiagramContext can find;
			// _diagram is read by every handler wired below.
			var context = _vm.GetDetailDiagramContext(diagramIndex, selOrdinal);
			_diagram = context.DiagramVM;
		}

		public override void OnStart()
		{
			//base implementation properly starts the dialog, but lets set some things afterwards
			base.OnStart();

			// With no dialog there is no window to size, so the layout step is skipped.
			if (Dialog == null)
				return;

			// The width is fixed at 250 dp converted to pixels, and the height wraps the radio
			// list.
			var px = (int)DiagramViewComponentFactory.ConvertDpToPx(250);
			Dialog.Window.SetLayout(px, LinearLayout.LayoutParams.WrapContent);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			Dialog.SetTitle(Resource.String.cutting_style_dialog_title);

			var root = inflater.Inflate(Resource.Layout.cuttingstyle_chooser, container, attachToRoot: false);
			var styleVMs = _diagram.GetStyleVMs();

			// Each call pairs one layout radio button with one GeometryStyle; this pairing, not
			// the button id's name, decides which style the button sets.
			UpdateStyleCheckbox(root.FindViewById<RadioButton>(Resource.Id.StyleLeadEnd), GeometryStyle.Standard, styleVMs);
			UpdateStyleCheckbox(root.FindViewById<RadioButton>(Resource.Id.StyleLeadLoopLead), GeometryStyle.RipCuts, styleVMs);
			UpdateStyleCheckbox(root.FindViewById<RadioButton>(Resource.Id.StyleLeadLoopEnd), GeometryStyle.CrossCuts, styleVMs);
			UpdateStyleCheckbox(root.FindViewById<RadioButton>(Resource.Id.StyleLoopLeadLoop), GeometryStyle.MaxSideOffcut, styleVMs);
			UpdateStyleCheckbox(root.FindViewById<RadioButton>(Resource.Id.StyleTabbed), GeometryStyle.MaxBottomOffcut, styleVMs);
			UpdateStyleCheckbox(root.FindViewById<RadioButton>(Resource.Id.StyleRamped), GeometryStyle.Manual, styleVMs);

			return root;
		}

		private void UpdateStyleCheckbox(RadioButton ck, GeometryStyle style, List<CuttingStyleVM> styles)
		{
			// Single throws unless styleVMs holds exactly one entry for this style, so GetStyleVMs
			// must return one entry for each of the six styles used above.
			var vm = styles.Where(s => s.GeoStyle == style).Single();
			if (!vm.IsAvailable)
			{
				// Gone hides the button and removes its space, and returning early means no
				// handler is attached to an unavailable style.
				ck.Visibility = ViewStates.Gone;
				return;
			}

			// The initial state is set before the handler is attached, so this assignment does not
			// trigger a style change.
			ck.Checked = vm.IsSelected;
			ck.CheckedChange += (sender, e) =>
			{
				// CheckedChange also fires on the button that is being unchecked when another one
				// is picked; only the newly checked button acts.
				if (!e.IsChecked)
					return;

				_diagram.CurrentCuttingStyle = style;
				// In droid, there is one global context; so we sort of have to live with reaching back into
				// fragment hierarchy to refresh from a modal dialog box on top.
                Activity.FindViewById(Resource.Id.DetailDiagramSurface).Invalidate();
			};
		}

		#endregion
	}
}
