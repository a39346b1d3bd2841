/*
 * Declares a callback that receives edited text and its editor action event.
 */
namespace ClpView.Droid
{
    public interface TextEditResponder
    {
        void OnEditorAction(string text, Android.Widget.TextView.EditorActionEventArgs e);
    }
}
