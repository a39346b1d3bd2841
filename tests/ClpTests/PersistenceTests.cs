/*
 * Checks what outlives a restart. One test drives the app with Host commands and then calls
 * Host.Start again on the same home folder. The other tests build the persistence agents directly
 * on a fresh folder and inspect metadata status, done counts and the files left behind.
 * LoadAndClearTheFirstDiagramsDoneCount both reads and writes state, so calling it twice on one
 * file shows whether the first write was kept.
 */
using System.IO;
using System.Linq;
using System.Threading;
using Clp.Repos.Xml;
using ClpCore.Platform;
using ClpModel.Agents;
using ClpModel.Repos;
using ClpView.Droid;
using ClpView.Host;
using Xunit;

namespace ClpTests
{
	/// <summary>What a user did is kept in SQLite and the prefs, and comes back on the next start.</summary>
	public class PersistenceTests
	{
		[Fact]
		public void ASecondStartBringsBackTheFirstStartsStateAndSettings ()
		{
			TabsTests.OpenSample ();
			// Sets a cutting style, a part's check, a BOM line's check and metric units, leaving
			// each with back so it is saved before the restart.
			TabsTests.Run ("tab 1", "child lvDiagrams 0 0", "click plus", "click cuttingstylebtn", "click StyleLeadLoopLead", "back", "back",
				"tab 0", "click checkbox", "tab 2", "child lvBomSummary 0 0", "click bomDetailCheckbox", "back",
				"menu menu_item_settings", "click segMetric", "back");

			// Starting again without NewUser keeps the same HOME, so the second start reads what
			// the first one wrote.
			Host.Start ();
			Assert.Contains ("#tv_projectDetail1 \"5 parts\"", Host.Screen ());
			TabsTests.Run ("item lv_projects 0");
			Assert.Contains ("#tv_dimension \"19 mm", Host.Screen ());
			Assert.Contains ("#checkbox [x]", Host.Screen ());
			TabsTests.Run ("tab 2", "child lvBomSummary 0 0");
			Assert.Contains ("#bomDetailCheckbox [x]", Host.Screen ());
			TabsTests.Run ("back", "tab 1");
			Assert.Contains ("#cbDone [True]", Host.Screen ());
			TabsTests.Run ("child lvDiagrams 0 0", "click infobtn");
			Assert.Contains ("#dim \"Prefer Rip Cuts\"", Host.Screen ());
		}

		/// <summary>The agents and repositories as the app registers them, on a fresh user folder holding Small.icxp.</summary>
		internal static ContextPersistenceAgent NewAgent (out string package)
		{
			package = Path.Combine (ProjectChooserTests.NewUser (), "Small.icxp");
			File.Copy (ProjectChooserTests.DataPath ("Small.icxp"), package);
			// PCLHelper.Instance is process-wide and is set before the file service and
			// repositories are built on it.
			PCLHelper.Instance = new AndroidPCLHelper ();
			var fs = new AndroidFileSvc ();
			return new ContextPersistenceAgent (fs, new ProjectMetaDataAgent (new SQLiteMetaDataRepository (fs), fs),
				new ICXPAgent (fs, new XmlPackageRepository (fs)), new PresentationStateAgent (new SQLiteStateRepository (fs)));
		}

		/// <summary>Small.icxp's first diagram comes with a done count of 1; returns the count as loaded.</summary>
		static uint LoadAndClearTheFirstDiagramsDoneCount (ContextPersistenceAgent agent)
		{
			var diagram = agent.LoadPackage ("Small", CancellationToken.None).Project.Diagrams [0];
			uint before = diagram.DoneCount;
			diagram.DoneCount = 0;
			agent.UpdateDiagram (diagram);
			return before;
		}

		[Fact]
		public void ALoadedProjectStaysValidUntilItsFileChangesThenItsStateIsDropped ()
		{
			var agent = NewAgent (out string package);
			Assert.Equal (MetaDataStatus.NotAvailable, agent.GetAvailableProjectsMetaData ().Single ().Status);
			// The first listing has no metadata yet; loading and saving the package creates it, so
			// the next listing reports Valid with the part count.
			Assert.Equal (1u, LoadAndClearTheFirstDiagramsDoneCount (agent));
			var md = agent.GetAvailableProjectsMetaData ().Single ();
			Assert.Equal (MetaDataStatus.Valid, md.Status);
			Assert.Equal (2u, md.PartsCount);
			Assert.Equal (0u, agent.LoadPackage ("Small", CancellationToken.None).Project.Diagrams [0].DoneCount);

			// Rewriting the file with the same bytes still counts as a change: the status turns
			// Modified, the saved done count of 0 is dropped, and the next load gives 1 again.
			File.Delete (package);
			File.WriteAllBytes (package, File.ReadAllBytes (ProjectChooserTests.DataPath ("Small.icxp")));
			Assert.Equal (MetaDataStatus.Modified, agent.GetAvailableProjectsMetaData ().Single ().Status);
			Assert.Equal (1u, LoadAndClearTheFirstDiagramsDoneCount (agent));
			Assert.Equal (MetaDataStatus.Valid, agent.GetAvailableProjectsMetaData ().Single ().Status);
		}

		[Fact]
		public void DeletingAProjectTakesItsMetaDataAndStateWithIt ()
		{
			var agent = NewAgent (out string package);
			// ToList runs the whole listing so that metadata exists for the project before it is
			// deleted.
			agent.GetAvailableProjectsMetaData ().ToList ();
			LoadAndClearTheFirstDiagramsDoneCount (agent);
			agent.DeletePackage ("Small");
			// After the delete, the folder holds only the metadata database file, so the package
			// and every other file kept for it are gone.
			Assert.Equal (new [] { "md1_metadata.db3" }, Directory.GetFiles (Path.GetDirectoryName (package)).Select (Path.GetFileName));

			File.Copy (ProjectChooserTests.DataPath ("Small.icxp"), package);
			// Copying the file back gives NotAvailable and a done count of 1, so nothing of the
			// deleted project survived.
			Assert.Equal (MetaDataStatus.NotAvailable, agent.GetAvailableProjectsMetaData ().Single ().Status);
			Assert.Equal (1u, LoadAndClearTheFirstDiagramsDoneCount (agent));
		}

		[Fact]
		public void DeletedMetaDataLeavesTheCache ()
		{
			ProjectChooserTests.NewUser ();
			var repo = new SQLiteMetaDataRepository (new AndroidFileSvc ());
			// The cache is filled before the insert and the delete, so the Null check shows that
			// the delete also clears the cached entry.
			repo.UpdateCache ();
			repo.Insert (new ProjectMetaData ("Small"));
			repo.DeleteMetaDataForProject ("Small");
			Assert.Null (repo.GetMetaDataForProjectFromCache ("Small"));
		}
	}
}
