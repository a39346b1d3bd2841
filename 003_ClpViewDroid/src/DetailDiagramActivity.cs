using Android.App;
using Android.Views;
using Android.OS;
using Android.Widget;
using Java.Interop;

namespace ClpView.Droid
{
    /// <summary>
    /// Orientation and screen size changes are handled in place rather than by restarting, so the
    /// retained fragment keeps its zoom.
    /// </summary>
    [Activity(Label = "@string/app_name", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class DetailDiagramActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Set our view from the "diagram_activity" layout resource
            SetContentView(Resource.Layout.diagram_activity);

            // The fragment is added only when none exists yet. After a restore the restored
            // fragment is used again, so adding another would stack two diagrams.
            if (FragmentManager.FindFragmentById(Resource.Id.diagramfragmentcontainer) == null)
            {   //Android can remove and restore our activity at will. There's no guarantee that onCreate will only be called once, which is why we need to test for null.
                //The DiagramsRootVM and DetailDiagramContext preserve state across instantiations of this activity. So if it's called multiple times, we will be taking from where we left off
                int diagramIndex = Intent.GetIntExtra(DetailDiagramFragment.DiagramIndexKey, -1);
                // The ordinal travels as a long because a uint has no Intent extra of its own.
                // Zero is used when the extra is missing.
                uint selPartOrdinal = (uint)Intent.GetLongExtra(DetailDiagramFragment.SelectedPartOrdinalKey, 0);
                var fragment = DetailDiagramFragment.NewInstance(diagramIndex, selPartOrdinal);
                FragmentManager.BeginTransaction().Add(Resource.Id.diagramfragmentcontainer, fragment).Commit();
            }
        }
    }
}
