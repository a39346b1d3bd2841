/*
 * Turns each XML bill-of-materials line of a package into a domain line item, keeping file order.
 * Material and size/cost references are resolved through the identity tracker shared with the
 * other converters.
 */
using System.Collections.Generic;
using ClpModel;

namespace Clp.Repos.Xml
{
    public class BomConverter
    {
        internal BomConverter(IdentityTracker idTracker)
        {
            _idTracker = idTracker;
        }

        public List<ClpModel.BomLineItem> BuildBom(FxPackage fxPkg, Clp.Materials.MaterialsDB materialsDB)
        {
            List<ClpModel.BomLineItem> bomLineItems = new List<ClpModel.BomLineItem>();

            foreach (var lineItem in fxPkg.BomLineItems)
            {
                bomLineItems.Add(lineItem.ToDomainModel(_idTracker, materialsDB));
            }

            return bomLineItems;
        }


        private IdentityTracker _idTracker;
    }
}
