/*
 * Shows one cutting diagram full screen, with a toolbar for stepping between diagrams and for
 * opening the filter notice, cutting-style chooser and info page. NewInstance packs the diagram
 * index and selected part ordinal into the Arguments bundle. OnCreate reads them back and asks the
 * shared DiagramsRootVM for a DetailDiagramContext. OnCreateView then hands that context to the
 * drawing view, the done-quantity control and the toolbar, so OnCreate must have run first. The
 * back and forward buttons never change this fragment; they replace it with a new instance built
 * for the neighbouring diagram.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using ClpModel;
using ClpViewModel.Diagrams;

namespace ClpView.Droid
{
    public class DetailDiagramFragment : Fragment
    {
        public const string DiagramIndexKey = "diagram_index";
        /// <summary>
        /// The ordinal is a uint, so it is written with PutLong and cast back to uint when read,
        /// rather than squeezed into an int.
        /// </summary>
        public const string SelectedPartOrdinalKey = "sel_part_ordinal";

        private DiagramsRootVM _vm;
        private int _diagramIndex;
        private uint _selectedPartOrdinal;
        private DetailDiagramContext _diagramContext;
        private Button _fragmentDoneBtn;
        private ImageButton _filterBtn, _backBtn, _forwardBtn, _cutStyleBtn, _infoBtn;
        private TextView _diagNumLbl;
        private TextView _diamQtyLbl;
        private DoneQtyCtrl _doneQtyToolbar;

        /// <summary>
        /// Android recreates fragments through this parameterless constructor and restores
        /// Arguments, which is why parameters travel through NewInstance instead.
        /// </summary>
        public DetailDiagramFragment()
        {
        }

        /// <summary>
        /// Every instance, including those built for back and forward navigation, goes through here
        /// so the index and ordinal survive fragment recreation.
        /// </summary>
        public static DetailDiagramFragment NewInstance(int diagramIndex, uint selectedPartOrdinal)
        {
            var args = new Bundle();
            args.PutInt(DetailDiagramFragment.DiagramIndexKey, diagramIndex);
            args.PutLong(DetailDiagramFragment.SelectedPartOrdinalKey, selectedPartOrdinal);

            return new DetailDiagramFragment() {Arguments = args};
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // With the instance retained, fields such as _diagramContext survive rotation and
            // OnCreate is not rerun, while OnCreateView still builds a fresh view.
            this.RetainInstance = true; //don't destroy/create upon rotation (else we lose zoom level)
            _vm = IocHelper.Resolve().DiagramsRootVM;
            _diagramIndex = this.Arguments.GetInt(DetailDiagramFragment.DiagramIndexKey);
            _selectedPartOrdinal = (uint)this.Arguments.GetLong(DetailDiagramFragment.SelectedPartOrdinalKey);
            // The context comes from the root view model, so a recreated activity picks up the
            // same diagram state.
            _diagramContext = _vm.GetDetailDiagramContext(_diagramIndex, _selectedPartOrdinal);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = inflater.Inflate(Resource.Layout.diagram_fragment, container, false);

            // The layout's own toolbar takes the action bar's place, so it is hidden each time the
            // view is built.
            Activity.ActionBar.Hide();

            this.InitToolbar(view);

            //pass an instance of the model to the view component.
            //MUST do this AFTER IVM is ready (which should always be the case here)
            DetailDiagramView dtv = view.FindViewById<DetailDiagramView>(Resource.Id.diagrampainter);
            // Setting this property makes the view rebuild its drawing args and redraw
            // immediately.
            dtv.DiagramContext = _diagramContext;

            _doneQtyToolbar = view.FindViewById<DoneQtyCtrl>(Resource.Id.doquantitctrl);
            // A new view model is built for every inflated control and released again in
            // OnDestroyView.
            _doneQtyToolbar.VM = new DiagramDoneCtrlViewModel(_diagramContext.DiagramVM, _doneQtyToolbar);
            _doneQtyToolbar.Update();

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Because the fragment is retained, it outlives its views; dropping the reference
            // detaches the view model from a control that is being torn down.
            _doneQtyToolbar.VM = null;
        }

        private void InitToolbar(View view)
        {
            _fragmentDoneBtn = view.FindViewById<Button>(Resource.Id.fragmentdonebtn);
            _fragmentDoneBtn.SetTextColor(Color.White);
            // Done closes the whole hosting activity, not just this fragment.
            _fragmentDoneBtn.Click += (sender, e) => Activity.Finish();

            _filterBtn = view.FindViewById<ImageButton>(Resource.Id.paintfilterbutton);
            _filterBtn.Click += (sender, e) => this.FilterBtnClick();
            // With no selected part there is nothing to filter, and Invisible keeps the button's
            // space in the layout.
            if (_diagramContext.SelectedPart == null)
            {
                _filterBtn.Visibility = ViewStates.Invisible;   //hide this (because there's nothing to filter)
            }

            _backBtn = view.FindViewById<ImageButton>(Resource.Id.backbtn);
            _backBtn.Click += (sender, e) => this.BackBtnClick();

            _diagNumLbl = view.FindViewById<TextView>(Resource.Id.diagramnumlabel);

            _forwardBtn = view.FindViewById<ImageButton>(Resource.Id.forwardbtn);
            _forwardBtn.Click += (sender, e) => this.ForwardBtnClick();

            _cutStyleBtn = view.FindViewById<ImageButton>(Resource.Id.cuttingstylebtn);
            _cutStyleBtn.Click += (sender, e) => this.CutStyleBtnClick();

            _diamQtyLbl = view.FindViewById<TextView>(Resource.Id.diamquantity);

            _infoBtn = view.FindViewById<ImageButton>(Resource.Id.infobtn);
            _infoBtn.Click += (sender, e) => this.InfoBtnClick();
            
            // This must follow all of the FindViewById calls above, because UpdateToolbarStatus
            // dereferences every one of those fields.
            this.UpdateToolbarStatus();
        }

        private void UpdateToolbarStatus()
        {
            _forwardBtn.Visibility = (_diagramContext.CanGoForward ? ViewStates.Visible : ViewStates.Invisible);
            _backBtn.Visibility = (_diagramContext.CanGoBack ? ViewStates.Visible : ViewStates.Invisible);
            // Produces a position label such as "3 / 7".
            _diagNumLbl.Text = String.Format("{0} / {1}", _diagramContext.CurrentDiagramNumber, _diagramContext.DiagramsCount);
            // Shows how many copies of this diagram are needed, for example "x2".
            _diamQtyLbl.Text = String.Format("x{0}", _diagramContext.DiagramVM.Count);
        }

        private void FilterBtnClick()
        {
            BDPopup dlg = BDPopup.NewInstance(Resource.String.filteredTitle, Resource.String.filteredMsg);
            dlg.Show(this.FragmentManager, "filterdlg");
        }

        private void CutStyleBtnClick()
        {
            var dlg = CuttingStyleChooser.NewInstance(_diagramIndex, _selectedPartOrdinal);
            dlg.Show(FragmentManager, "csd");
        }

        private void InfoBtnClick()
        {
            // The info page replaces this fragment and goes on the back stack, so pressing Back
            // returns to this diagram.
            var fragment = DiagramInfoFragment.NewInstance(_diagramIndex, _selectedPartOrdinal);    //keep the previously selected part, so if we hit back we reselect the same part
            FragmentManager.BeginTransaction()
                .SetCustomAnimations(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut)
                .Replace(Resource.Id.diagramfragmentcontainer, fragment)
                .AddToBackStack(string.Empty)
                .Commit();
        }

        private void ForwardBtnClick()
        {
            this.TransitionToNewDiagram(true);
        }

        private void BackBtnClick()
        {
            this.TransitionToNewDiagram(false);
        }

        private void TransitionToNewDiagram(bool forward)
        {
            // CurrentDiagramNumber is treated as one more than the zero-based index: showing
            // number 3 (index 2), forward asks for index 3 and back asks for index 1.
            int newDiagram = (forward ? _diagramContext.CurrentDiagramNumber : _diagramContext.CurrentDiagramNumber - 2);
            var fragment = DetailDiagramFragment.NewInstance(newDiagram, _selectedPartOrdinal);
            FragmentTransaction transaction = FragmentManager.BeginTransaction();
            transaction.SetCustomAnimations(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut);
            transaction.Replace(Resource.Id.diagramfragmentcontainer, fragment);
            // No back-stack entry is added, so pressing Back leaves the diagram pages rather than
            // replaying each step; the selected part ordinal carries over.
            transaction.Commit();
        }
   }
}
