/*
 * Opens the sample project through Host and checks the Parts and Diagrams tabs, the part detail
 * pager and the diagram screen by their rendered text. OpenSample and Run are shared with the
 * other test classes. OpenSample starts from a fresh user and opens row 0. Run asserts that every
 * command was accepted and names the command on failure.
 */
using System.IO;
using System.Linq;
using Android.App;
using ClpView.Droid;
using ClpView.Host;
using Xunit;

namespace ClpTests
{
	/// <summary>The Parts and Diagrams tabs and their detail screens, on the sample, from the app's start.</summary>
	public class TabsTests
	{
		internal static void OpenSample ()
		{
			ProjectChooserTests.NewUser ();
			Host.Start ();
			// Row 0 is the Bookcase sample, the only project a new user has.
			Host.Run ("item lv_projects 0");
		}

		internal static void Run (params string[] commands)
		{
			foreach (var command in commands)
				Assert.True (Host.Run (command), command);
		}

		[Fact]
		public void PartsTabListsEachKindAndShowsThePlaceholderForNone ()
		{
			string docs = ProjectChooserTests.NewUser ();
			Host.Start ();
			// The sample file exists only after the first Start, so it is read then, and a copy
			// without the lines containing PartType="1" is written; the second Start lists both.
			var sample = File.ReadAllLines (Path.Combine (docs, "Bookcase.icxp"));
			File.WriteAllLines (Path.Combine (docs, "NoLabor.icxp"), sample.Where (line => !line.Contains ("PartType=\"1\"")));
			Host.Start ();
			Run ("item lv_projects 0");
			Assert.Contains ("#tv_desc \"Side\"", Host.Screen ());
			Assert.Contains ("\"3/4\"\u00a0\u00a0x\u00a0\u00a011 1/4\u00a0\u00a0x\u00a0\u00a036\"", Host.Screen ());
			Run ("click btnLabor");
			Assert.Contains ("#quantityTv \"hours: 2.00\"", Host.Screen ());
			Run ("item lvParts 0");
			Assert.IsType<PartDetailActivity> (ActivityStack.Top);

			// Back returns to the Parts tab, and the chooser then opens row 1, the copy without
			// those lines, whose btnLabor list shows the empty message.
			Run ("back", "menu menu_item_open_project", "item lv_projects 1", "click btnLabor");
			Assert.Contains ("#emptyListMsgTv \"There is nothing to show here.\"", Host.Screen ());
		}

		[Fact]
		public void PartDetailPagesAndOpensThePartsDiagram ()
		{
			OpenSample ();
			Run ("item lvParts 3");
			Assert.Contains ("\"[BB] Birch Edge Banding\"", Host.Screen ());
			Assert.Contains ("\"Band the front edge before drilling.\"", Host.Screen ());
			// Page 4 is selected without smooth scrolling, so its views are current right away.
			Run ("page pager 4");
			Assert.Contains ("#dim \"Hardboard\"", Host.Screen ());
			Run ("child partDetailsExpandableList 3 0");
			Assert.IsType<DetailDiagramActivity> (ActivityStack.Top);
			Assert.Contains ("#diagramnumlabel \"1 / 1\"", Host.Screen ());
			Run ("click paintfilterbutton");
			Assert.Equal ("Part highlighted", Host.Dialogs ().Single ().Title);

			// Host's back dismisses a dialog before anything else, so the three backs close the
			// highlight dialog, the diagram and the part detail, landing on the Parts tab.
			Run ("back", "back", "back", "click btnOther", "item lvParts 0");
			Assert.Contains ("PartDetailActivity: Item Details", Host.Screen ());
			Assert.Contains ("#dim \"Hardware\"", Host.Screen ());
		}

		[Fact]
		public void CuttingStyleFromAPartsDiagramOffersThatDiagramsStyles ()
		{
			OpenSample ();
			Run ("item lvParts 4", "child partDetailsExpandableList 3 0", "click cuttingstylebtn");
			Assert.Contains ("#StyleLeadEnd \"Standard\" [x]", Host.Screen ());
			Assert.DoesNotContain ("Prefer Rip Cuts", Host.Screen ());
		}

		[Fact]
		public void DiagramsTabGroupsByMaterialAndOpensADiagram ()
		{
			OpenSample ();
			Run ("tab 1");
			string screen = Host.Screen ();
			Assert.Contains ("#tvGroupLabel \"3/4\" Birch Plywood\"", screen);
			Assert.Contains ("#tvDiagramNum \"B1\"", screen);
			Assert.Contains ("#tvDiagramQty \"x1\"", screen);
			Run ("child lvDiagrams 1 0");
			Assert.Contains ("#diagramnumlabel \"2 / 2\"", Host.Screen ());
			// The painter's drawn strings come from TextCanvas in drawing order; the pattern
			// checks the first two and a later one.
			Assert.Matches ("#diagrampainter drew \"5\" \"36\" .*\"30\"", Host.Screen ());
		}

		[Fact]
		public void DetailDiagramStepsCountsDoneAndChangesTheCuttingStyle ()
		{
			OpenSample ();
			Run ("tab 1", "child lvDiagrams 0 0", "click forwardbtn");
			Assert.Contains ("#diagramnumlabel \"2 / 2\"", Host.Screen ());
			Run ("click backbtn", "click plus");
			// plus and minus step the done count of the diagram's quantity of 1 up to 1 and back
			// to 0.
			Assert.Contains ("#label \"1 / 1  Done\"", Host.Screen ());
			Run ("click minus");
			Assert.Contains ("#label \"0 / 1  Done\"", Host.Screen ());
			Run ("click checkbox", "click infobtn");
			Assert.Contains ("#dim \"53.7 %\"", Host.Screen ());
			Assert.Contains ("#dim \"Standard\"", Host.Screen ());

			// The style chosen from the diagram screen shows up in its info as Prefer Rip Cuts.
			Run ("back", "click cuttingstylebtn", "click StyleLeadLoopLead", "back", "click infobtn");
			Assert.Contains ("#dim \"Prefer Rip Cuts\"", Host.Screen ());
			Run ("back", "click fragmentdonebtn");
			Assert.Contains ("#cbDone [True]", Host.Screen ());
			Run ("tab 0", "item lvParts 1");
			// After the diagram work, the part at row 1 shows 1 in its numeric edit.
			Assert.Contains ("#numeric_edit_text_edit \"1\"", Host.Screen ());
		}

		[Fact]
		public void APartImageLaidOutBeforeItsPartIsSetWaitsForIt ()
		{
			ProjectChooserTests.NewUser ();
			Host.Start ();
			var view = new SinglePartDetailImageView (Application.Context);
			// Record.Exception returns null when nothing is thrown, so laying out the view before
			// any part is set must not fail.
			Assert.Null (Record.Exception (() => view.Layout (0, 0, 400, 300)));
		}
	}
}
