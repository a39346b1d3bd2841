/*
 * Binds a done checkbox, a label and plus and minus buttons, inflated from the DetailInputControl
 * layout, to a DiagramDoneCtrlViewModel. Each constructor runs Initialize, which finds the child
 * views and routes their clicks to the view model's View methods. Update pulls state the other
 * way, copying done state, label text and button enablement from VM. VM must therefore be set
 * before Update or any click, since both dereference it.
 */
using Android.App;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using ClpCore.DataModel.Diagrams;
using ClpViewModel.Diagrams;

namespace ClpView.Droid
{
    public class DoneQtyCtrl : RelativeLayout, IDiagramDoneCtrl
    {
        private View _rootView;
        private TristateCheckbox _checkbox;
        private TextView _label;
        private ImageButton _plusBtn;
        private ImageButton _minusBtn;

        public DoneQtyCtrl(Context context)
            : base(context)
        {
            Initialize(context);
        }

        public DoneQtyCtrl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize(context);
        }

        public DoneQtyCtrl(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            Initialize(context);
        }

        private void Initialize(Context context)
        {
            // Inflating with this control as root attaches the layout's views to it, so the
            // FindViewById calls below find them.
            _rootView = View.Inflate(context, Resource.Layout.DetailInputControl, this);

            _checkbox = _rootView.FindViewById<TristateCheckbox>(Resource.Id.checkbox);
            _label = _rootView.FindViewById<TextView>(Resource.Id.label);

            _plusBtn = _rootView.FindViewById<ImageButton>(Resource.Id.plus);
            _minusBtn = _rootView.FindViewById<ImageButton>(Resource.Id.minus);

            _checkbox.Click += (sender, e) => CheckBoxClicked();
            _plusBtn.Click += (sender, e) => PlusClicked();
            _minusBtn.Click += (sender, e) => MinusClicked();
        }

        public DiagramDoneCtrlViewModel VM { get; set; }

        public void Update()
        {
            _checkbox.IsChecked = VM.IsDone;
            // Redraws the checkbox so its drawable shows the value just set.
            _checkbox.RefreshDrawableState();

            _label.Text = VM.LabelText;

            _plusBtn.Enabled = VM.IsEnableIncrement;
            _minusBtn.Enabled = VM.IsEnableDecrement;
        }

        private void CheckBoxClicked()
        {
            // The checkbox state is advanced first, so the view model receives the new checked
            // value.
            _checkbox.TransitionState();
            VM.ViewToggledCheckbox(_checkbox.IsChecked);
        }

        private void PlusClicked()
        {
            VM.ViewIncremented();
        }

        private void MinusClicked()
        {
            VM.ViewDecremented();
        }
    }
}
