/*
 * Builds the materials database from an Fx package and registers each converted object in the
 * shared identity tracker under its XML ID. BuildMaterialsDB runs its steps in order: nominal
 * thicknesses, then milled materials with their size/cost pairs, then priced entries, and finally
 * banding indexing. Later converters resolve these objects by ID, so this pass has to finish
 * before diagrams and bill-of-materials lines are converted.
 */
using System;
using ClpCore.Dimensions;
using ClpCore.Materials;
using Clp.Materials;
using ClpModel;

namespace Clp.Repos.Xml
{
    internal class MaterialsConverter
    {
        public MaterialsConverter(IdentityTracker idTracker)
        {
            if (idTracker == null)
                throw new ArgumentNullException("idTracker");
            
            _idTracker = idTracker;
            _materials = new MaterialsDB();
        }


        /// <summary>
        /// Each converter instance owns the database it fills, and every call adds to that same
        /// database.
        /// </summary>
        public MaterialsDB BuildMaterialsDB(FxPackage fxPkg)
        {
            /*******************************************************
             * Refresh nominal sizes
             *******************************************************/
            foreach (var fxNomThickness in fxPkg.NomSizes)
            {
                AddNominalSize(fxNomThickness.ID, fxNomThickness.ToDomainModel());
            }

            /*******************************************************
             * Refresh materials and size/cost pairs
             *******************************************************/
            foreach (var fxMws in fxPkg.MaterialsWithSizes)
            {
                var material = fxMws.ToDomainModel();
                _idTracker.Register(fxMws.ID, material);
                _materials.Materials.Add(material);

                foreach (var sizeCost in fxMws.SizeCosts)
                {
                    var converted = sizeCost.ToDomainModel(_idTracker);
                    // A size/cost that converts to null is skipped and is never registered.
                    if (converted != null)
                        _idTracker.Register(sizeCost.ID, converted);
                }
            }

            foreach (var fxMwc in fxPkg.MaterialsWithCosts)
            {
                _idTracker.Register(fxMwc.ID, fxMwc.ToDomainModel(_materials));
            }

            // Must do this after instantiating materials..
            _materials.IndexBandingUsedInProject();

            return _materials;
        }

        private void AddNominalSize(uint id, NominalDimension nomSize)
        {
            _idTracker.Register(id, nomSize);
            _materials.NominalSizes.Add(nomSize);
        }

        private IdentityTracker _idTracker;
        private MaterialsDB _materials;
    }
}
