/*
 * Shows a one-button alert whose title and message are Android string resource ids: NewInstance
 * puts both ids into the Arguments bundle, OnCreate reads them back into fields, and
 * OnCreateDialog builds the AlertDialog from those fields.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Diagnostics;

using Object = Java.Lang.Object;
using ClpView.Droid;

namespace ClpView.Droid
{
	/// <summary>
	/// Help Dialog completely to the point; simple and unobtrusive.
	/// </summary>
	public class BDPopup : DialogFragment
	{
		private const string Title = "title";
		private const string Message = "msg";
		private int _titleId;
		private int _msgId;

		#region DialogFragment Methods

		//factory method
		public static BDPopup NewInstance(int titleId, int msgId)
		{
			var args = new Bundle();
			args.PutInt(Title, titleId);
			args.PutInt(Message, msgId);

			// Keeping the ids in Arguments lets the framework hand them back when it recreates the
			// fragment, so OnCreate can read them again.
			var retVal = new BDPopup{ Arguments = args };
			return retVal;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			RetainInstance = true;
			_titleId = Arguments.GetInt(Title);
			_msgId = Arguments.GetInt(Message);
		}

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			var dfn = new AlertDialog.Builder(Activity)
				.SetTitle(_titleId)
				.SetMessage(_msgId)
				.SetPositiveButton(Android.Resource.String.Ok, (s, e) => { });
			return dfn.Create();
		}

		#endregion
	}
}
