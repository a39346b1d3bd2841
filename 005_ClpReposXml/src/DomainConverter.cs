using System;
using System.Threading;
using Clp.Materials;
using ClpCore.Exceptions;
using ClpModel;
using ClpModel.Optimization;

namespace Clp.Repos.Xml
{
    internal class DomainConverter
    {
        internal DomainConverter()
        {
        }

        /// <summary>
        /// Use the information in an Fx Package and its contained project, in order to instantiate a fully populated
        /// Clp Domain Object Graph, consisting of instances of Package, Project, Plan, DiagramGroup, DiagramStack,
        /// MilledPart, Material, and SizeCost (just to name a few).
        /// </summary>
        /// <param name="fxPkg"/>
        internal Package BuildDomainObjectGraph(FxPackage fxPkg, CancellationToken ct)
        {
            // Newer schemas are refused before any object is built. Older ones still load and keep
            // their version on the package.
            if (fxPkg.Schema > FxPackage.MaxSupportedVersion)
                throw new BadSchemaException(fxPkg.Schema);

            Package package = new Package();

            // Both converters share the package's tracker, so IDs registered by the materials
            // stage resolve while the project is built.
            MaterialsConverter    materialsConverter    = new MaterialsConverter(package.IdTracker);
            ProjectConverter projectConverter = new ProjectConverter(package.IdTracker);

            package.Schema    = fxPkg.Schema;
            package.Materials = materialsConverter.BuildMaterialsDB(fxPkg);

            // Cancellation is checked only between stages, so a started stage always runs to
            // completion.
            ct.ThrowIfCancellationRequested();

            package.Project = projectConverter.BuildProject(fxPkg, package.Materials);

            ct.ThrowIfCancellationRequested();

            return package;
        }
    }
}
