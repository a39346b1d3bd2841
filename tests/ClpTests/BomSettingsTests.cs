/*
 * Drives the app through Host commands, starting with the sample project open for a fresh user,
 * and checks the text Host.Screen renders for the BOM tab and the settings screen. Each test
 * begins with OpenSample or NewUser, so it starts from an empty home folder. Commands go through
 * TabsTests.Run, which fails the test on any command that Host.Run rejects.
 */
using System.IO;
using System.Linq;
using Android.App;
using ClpModel;
using ClpView.Droid;
using ClpView.Host;
using Xunit;

namespace ClpTests
{
	/// <summary>The BOM tab and the settings screen, on the sample, from the app's start.</summary>
	public class BomSettingsTests
	{
		/// <summary>
		/// Uses TabsTests.Run so that a command that does not fit the screen fails the test and
		/// names the command, instead of returning false unseen.
		/// </summary>
		static void Run (params string[] commands) { TabsTests.Run (commands); }

		[Fact]
		public void BomTabShowsCostsAndLineItemsWhoseCheckStays ()
		{
			TabsTests.OpenSample ();
			Run ("tab 2");
			Assert.Contains ("#bomMatName \"Birch Plywood\"", Host.Screen ());
			Assert.Contains ("62.00\"", Host.Screen ());
			Assert.Contains ("#bomMatName \"Bookcase\"", Host.Screen ());
			// A child of group 2 opens nothing over the tab, unlike the line item at group 0 child
			// 0 below, whose detail is shown next.
			Run ("child lvBomSummary 2 0");
			Assert.Empty (Host.Dialogs ());

			Run ("child lvBomSummary 0 0");
			Assert.Contains ("#bomDetailBin \"Bin: A3\"", Host.Screen ());
			Assert.Contains ("#bomDetailQty \"sheets: 1\"", Host.Screen ());
			// The check is set, the detail is closed with back, and the tab is left and entered
			// again, so the final [x] shows that the check was kept and not just held by the open
			// view.
			Run ("click bomDetailCheckbox", "back", "tab 0", "tab 2");
			Assert.Empty (Host.Dialogs ());
			Run ("child lvBomSummary 0 0");
			Assert.Contains ("#bomDetailCheckbox [x]", Host.Screen ());
		}

		[Fact]
		public void MetricInSettingsChangesThePartsSizesOnClose ()
		{
			TabsTests.OpenSample ();
			Run ("menu menu_item_settings");
			Assert.IsType<SettingsActivity> (ActivityStack.Top);
			int changes = 0;
			// The handler is added after the settings screen opens, so the counts show that the
			// taps raise no change and that leaving with back raises exactly one.
			UserPrefs.Instance.PrefsChanged += () => changes++;
			Run ("click segMetric", "click segDecDigitsB");
			Assert.Contains ("#tvMeter \"Meters\"", Host.Screen ());
			Assert.Equal (0, changes);
			Run ("back");
			Assert.Equal (1, changes);
			// Metric units with the segDecDigitsB precision show the sample's sizes in mm with one
			// decimal, and the separators are no-break spaces.
			Assert.Contains ("#tv_dimension \"19.1 mm\u00a0\u00a0x\u00a0\u00a0285.8\u00a0\u00a0x\u00a0\u00a0914.4\"", Host.Screen ());
		}

		[Fact]
		public void TappingTheSelectedSegmentKeepsTheOtherSettings ()
		{
			TabsTests.OpenSample ();
			// The taps flip the fractions toggle and pick segments, the last on English; the
			// asserts check that this final tap left every other choice as it was.
			Run ("menu menu_item_settings", "click tbUseFractions", "click segDecDigitsC", "click segInches", "click segSqIn", "click segEnglish");
			string screen = Host.Screen ();
			Assert.Contains ("#segEnglish \"English\" [x]", screen);
			Assert.Contains ("#tbUseFractions [ ]", screen);
			Assert.Contains ("#segDecDigitsC \"0.000\" [x]", screen);
			Assert.Contains ("#segInches \"Inches\" [x]", screen);
			Assert.Contains ("#segSqIn \"Sq. inches\" [x]", screen);
		}

		[Fact]
		public void AutomaticCutTrackingIsRefusedForAnOldPackage ()
		{
			string docs = ProjectChooserTests.NewUser ();
			Host.Start ();
			// The first Start puts the sample in place, then a copy of Small.icxp rewritten to
			// Schema 1 is added, and the second Start lists both; the test opens the old one at
			// row 1.
			File.WriteAllText (Path.Combine (docs, "Old.icxp"), File.ReadAllText (ProjectChooserTests.DataPath ("Small.icxp")).Replace ("Schema=\"2\"", "Schema=\"1\""));
			Host.Start ();
			Run ("item lv_projects 1", "menu menu_item_settings");
			Assert.Contains ("#segManual \"Manual\" [x]", Host.Screen ());
			Run ("click segAuto");
			Assert.Contains ("does not support automatic cut tracking", Host.Screen ());
			Assert.Contains ("#segManual \"Manual\" [x]", Host.Screen ());
			Assert.Contains ("#segAuto \"Automatic\" [ ]", Host.Screen ());
		}
	}
}
