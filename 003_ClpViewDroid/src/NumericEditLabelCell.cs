/*
 * Fills an editable numeric cell with a label and an unsigned value, forwards the edit's text and
 * each editor-action event to the responder, and tags the view NumericLabelCell.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Text;
using Android.Graphics;
using Android.Runtime;

namespace ClpView.Droid
{
	public static class NumericEditLabelCell
	{

		public static void UpdateCell(View view, string label, uint value, TextEditResponder listener, bool allowEditing)
		{
			var tvLabel = view.FindViewById<TextView>(Resource.Id.numeric_edit_text_label);
			var edit = view.FindViewById<EditText>(Resource.Id.numeric_edit_text_edit);

			tvLabel.Text = label;

			edit.Enabled = allowEditing;
			edit.Text = value.ToString();
			edit.EditorAction += (object sender, TextView.EditorActionEventArgs e) => {
				listener.OnEditorAction(edit.Text, e); 
			};
			// Done makes the soft keyboard show a Done key, and pressing it raises the
			// EditorAction event handled above.
			edit.ImeOptions = ImeAction.Done;

			view.SetBackgroundColor(Color.White);

			view.Tag = new BDCellTag { Style = BDCellStyle.NumericLabelCell };
		}
	}
}
