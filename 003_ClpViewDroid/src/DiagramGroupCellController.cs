/*
 * Fills a diagram group header cell in one of two states: a placeholder message when there are no
 * diagrams, or the group's compound dimension name with its prefix. Each state sets its own text
 * color, typeface and prefix visibility, so a recycled cell switched between states keeps nothing
 * from the other.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using ClpViewModel.Diagrams;

namespace ClpView.Droid
{
	public static class DiagramGroupCellController
	{
		public static void InitializeEmptyPlaceholderCell(View view, Resources resources)
		{
			var groupLabel = view.FindViewById<TextView> (Resource.Id.tvGroupLabel);
			groupLabel.SetText (Resource.String.MaterialListPlaceholderMessage);
			groupLabel.SetTextColor (resources.GetColor (Resource.Color.DisclosurePlaceholderText));
			groupLabel.SetTypeface (null, TypefaceStyle.Italic);

			var prefixLabel = view.FindViewById<TextView> (Resource.Id.tvGroupPrefixLabel);
			// Invisible rather than Gone, so the prefix still keeps its space in the layout.
			prefixLabel.Visibility = ViewStates.Invisible;
		}

		public static void InitializeCell(View view, MatSizeDiagramsGroup group, Resources resources)
		{
			var groupLabel = view.FindViewById<CompoundDimLabel> (Resource.Id.tvGroupLabel);
			groupLabel.Args = group.GroupNameArgs;
			groupLabel.SetTextColor (resources.GetColor (Resource.Color.DisclosureText));
			groupLabel.SetTypeface (null, TypefaceStyle.Normal);

			var prefixLabel = view.FindViewById<TextView> (Resource.Id.tvGroupPrefixLabel);
			prefixLabel.Visibility = ViewStates.Visible;
			prefixLabel.Text = group.Prefix;
		}
	}
}
