/*
 * Drives the view models end to end over one fixture package. A RootVM is built from the Android
 * file service, in-memory prefs and a persistence agent. The project chooser then loads the only
 * project, "Small", and the parts, diagrams and bill-of-materials tabs are checked against its
 * contents. Views are RecordingView proxies, so the test can assert which view methods a model
 * called. Every tab is checked only after LoadProjectAsync has completed.
 */
using System.Linq;
using System.Threading;
using ClpCore.Platform;
using ClpModel;
using ClpModel.Helpers;
using ClpView.Droid;
using ClpViewModel;
using ClpViewModel.Bom;
using ClpViewModel.Diagrams;
using ClpViewModel.Parts;
using ClpViewModel.ProjectChooser;
using Xunit;

namespace ClpTests
{
    public class ViewModelTests
    {
        [Fact]
        public void ChooserOpensAPackageAndTheTabsShowItsPartsDiagramsAndBom()
        {
            // The file service keeps packages and databases in the user's documents folder.
            var agent = PersistenceTests.NewAgent(out _);
            var fs = new AndroidFileSvc();
            // MemoryPrefsSvc starts empty, so every bool pref reads false and every int pref reads
            // 0.
            var ps = new AndroidPlatformSvcs(fs, new MemoryPrefsSvc(), PCLHelper.Instance);
            var prefs = new UserPrefs(ps);
            var root = new RootVM(new StartupHelper(prefs, fs), prefs, new ClpContext(agent, prefs), ps);

            ProjectChooserVM chooser = root.GetProjectChooserVM();
            var chooserView = RecordingView.Create<IProjectChooserView>();
            chooser.ViewDidLoad(chooserView, null, null);
            chooser.ViewWillAppear(chooserView);
            // The proxy is typed as the view interface, so it is cast through object to reach
            // Calls; with empty prefs the chooser is expected to have asked for first-time info.
            Assert.Contains("ShowFirstTimeInfo", ((RecordingView)(object)chooserView).Calls);
            Assert.Equal("Small", chooser.Projects.Single().ProjectName);
            // Wait blocks until loading finishes, so the tab assertions below see the loaded
            // project.
            chooser.LoadProjectAsync(CancellationToken.None, chooser.Projects[0]).Wait();
            Assert.Equal("Small", chooser.ActiveProjectName);

            PartsRootVM parts = root.PartsRootVM;
            parts.ViewDidLoad(RecordingView.Create<IPartsRootView>());
            parts.Update();
            Assert.Equal(new[] { "Side", "Shelf" }, parts.MilledSummaries.Select(s => s.Description));
            Assert.Equal("Hinge", parts.OtherSummaries.Single().PartDescription);
            Assert.Equal("Assembly", parts.LaborSummaries.Single().PartDescription);

            DiagramsRootVM diagrams = root.DiagramsRootVM;
            diagrams.OnViewLoaded(RecordingView.Create<IDiagramsRootView>());
            Assert.False(diagrams.IsEmpty);
            // Adds the thumbnail counts of groups 0 through GroupsCount-1; the fixture should
            // yield one thumbnail in total.
            Assert.Equal(1, Enumerable.Range(0, diagrams.GroupsCount).Sum(diagrams.GetThumbnailCountForGroup));
            Assert.Equal("A1", diagrams.GetThumbnailVMAtIndex(0, 0).DiagramNumber);

            BomRootVM bom = root.BomRootVM;
            bom.ViewDidLoad(RecordingView.Create<IBomRootView>());
            bom.Update();
            Assert.Contains(bom.Sections, s => s.MatItems.Any(i => i.MatName == "Birch Plywood"));
            Assert.NotEmpty(bom.GetLineItemsForMaterialName("Birch Plywood"));
            // The last section holds a single total row named after the project.
            BomSummaryItemVM total = bom.Sections.Last().MatItems.Single();
            Assert.Equal("Small", total.MatName);
            // The total row's cost must equal the sum of TotalCost over every item in all the
            // earlier sections.
            Assert.Equal(bom.Sections.Take(bom.Sections.Count - 1).SelectMany(s => s.MatItems).Sum(i => i.TotalCost), total.TotalCost);
        }
    }
}
