/*
 * XML cost and price totals stored as decimal attributes; the BomLineItem conversion reads only
 * TotalCost.
 */
using System.Xml.Serialization;

namespace Clp.Repos.Xml
{
    public class CostPrice
    {
        [XmlAttribute]
        public decimal TotalCost;

        [XmlAttribute]
        public decimal TaxableCost;

        [XmlAttribute]
        public decimal TotalPrice;

        [XmlAttribute]
        public decimal TaxablePrice;
    }
}
