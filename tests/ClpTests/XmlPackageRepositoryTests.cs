/*
 * Checks how XmlPackageRepository reads package XML. It loads the Small.icxp fixture and checks
 * its project name, parts, materials, costs and diagram count. Other tests write altered copies to
 * temp files to test unit codes and rejected input. Each test sets the static PCLHelper.Instance
 * before loading, so no test relies on another having run first.
 */
using System.IO;
using System.Linq;
using System.Threading;
using Clp.Repos.Xml;
using ClpCore.Platform;
using ClpModel;
using ClpView.Droid;
using Xunit;

namespace ClpTests
{
    public class XmlPackageRepositoryTests
    {
        /// <summary>
        /// Fixtures are resolved under the test binaries' folder, so the Data directory has to be
        /// copied to the build output.
        /// </summary>
        static string DataPath(string name) { return Path.Combine(System.AppContext.BaseDirectory, "Data", name); }

        [Fact]
        public void LoadsPartsMaterialsAndDiagramsOfAPackage()
        {
            PCLHelper.Instance = new AndroidPCLHelper();
            var repo = new XmlPackageRepository(new AndroidFileSvc());

            Package pkg = repo.LoadPackage(DataPath("Small.icxp"), CancellationToken.None);

            Assert.Equal("Small", pkg.FilenameWithoutPathOrExtension);
            Project p = pkg.Project;
            Assert.Equal("Small Cabinet", p.Settings.Name);
            Assert.Equal(new[] { "Side", "Shelf" }, p.MilledParts.Select(mp => mp.Description));
            Assert.Equal("Birch Plywood", p.MilledParts[0].Material.Name);
            Assert.Equal(24.0, p.MilledParts[0].FinishedWidth.Inches);
            Assert.Equal("Hinge", p.NonMilledParts.Single().Description);
            Assert.Equal("Assembly", p.LaborParts.Single().Description);
            Assert.Equal(4u, p.GetTotalPartsCount());
            Assert.Contains(pkg.Materials.Materials, m => m.Name == "Hardware");
            // The part's material must appear among the package's material entries, not only match
            // it by name.
            Assert.Contains(p.MilledParts[0].Material, pkg.Materials.Materials);
            Assert.Equal(59.5m, p.GetTotalCost());
            Assert.Equal(2u, p.GetTotalDiagramsCount());
        }

        [Theory]
        [InlineData("21", "sq in")]
        [InlineData("22", "sq ft")]
        public void AreaUnitsOfANonMilledMaterialKeepTheirUnit(string code, string units)
        {
            string path = Path.GetTempFileName();
            // Only the exact text UnitCost="3.5" Units="5" is replaced, so the fixture must
            // contain it verbatim. For example, code "22" should load as "sq ft".
            File.WriteAllText(path, File.ReadAllText(DataPath("Small.icxp")).Replace("UnitCost=\"3.5\" Units=\"5\"", "UnitCost=\"3.5\" Units=\"" + code + "\""));
            PCLHelper.Instance = new AndroidPCLHelper();

            Package pkg = new XmlPackageRepository(new AndroidFileSvc()).LoadPackage(path, CancellationToken.None);
            Assert.Equal(units, pkg.Project.NonMilledParts.Single().SizeCost.PhysicalUnits.ToString());
            File.Delete(path);
        }

        /// <summary>
        /// Schema 3 is newer than the fixture's schema, and the second input is truncated XML.
        /// LoadPackage is expected to return null for both rather than throw.
        /// </summary>
        [Theory]
        [InlineData("<FxPackage Schema=\"3\" />")]
        [InlineData("<FxPackage Schema=\"2\"><Parts>")]
        public void NewerSchemaOrMalformedXmlLoadsAsNull(string xml)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            PCLHelper.Instance = new AndroidPCLHelper();

            Assert.Null(new XmlPackageRepository(new AndroidFileSvc()).LoadPackage(path, CancellationToken.None));
            File.Delete(path);
        }
    }
}
