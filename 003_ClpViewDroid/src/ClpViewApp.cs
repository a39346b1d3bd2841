/*
 * On app start, registers dependencies, runs the resolved startup hook, then hands the screen's
 * display metrics to the diagram view factory.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;

namespace ClpView.Droid
{
  [Application (
    Debuggable = false,
    Icon = "@drawable/icon",
    Label="@string/app_name",
    Theme="@style/AppTheme"
  )]
  public class ClpViewApp : Application
  {
    /// <summary>
    /// The runtime uses this handle-and-ownership constructor to wrap the existing Java application
    /// object.
    /// </summary>
    public ClpViewApp (IntPtr ptr, Android.Runtime.JniHandleOwnership ownership) :
      base (ptr, ownership)
    {
    }

    public override void OnCreate ()
    {
      base.OnCreate ();
      IocHelper.RegisterDependencies ();
      // Resolving comes after registration, which it relies on.
      IocHelper.Resolve ().OnStartup ();
      DiagramViewComponentFactory.SetDisplayMetrics (this.Resources.DisplayMetrics);
    }
  }
}
