/*
 * Base for every part kind, holding shared list fields and the cut count. Parts are ordered by
 * DbId and compared by value over style, ordinal, text fields, quantity and DbId, leaving Checked
 * and CutCount out.
 */
using System;
using ClpCore;
using ClpCore.Dimensions;
using ClpCore.Parts;

namespace ClpModel
{
    public class Part : IComparable<Part>
    {
        #region Properties

        public PartStyle PartStyle { get; set; }

        public uint PartOrdinal { get; set; }

        public String Description { get; set; }

        public Double ExtQty { get; set; }

        public String SubAssy { get; set; }

        public String Info { get; set; }

        public String Notes { get; set; }

        public bool Checked { get; set; }

        public uint CutCount { get; set; }

        public int DbId { get; set; }

        #endregion

        public Part()
        {
            // The strings start empty because GetHashCode calls methods on all four, and Equals
            // calls methods on Description and SubAssy, so none of them may be null.
            Description = string.Empty;
            SubAssy = string.Empty;
            Info = string.Empty;
            Notes = string.Empty;
        }

        public int CompareTo(Part other)
        {
            // The result is negative when this DbId is lower and zero when equal; DbId 3 against 7
            // gives -4.
            return DbId - other.DbId;
        }

        public override bool Equals(Object obj)
        {
            //Check for null and compare run-time types.
            if ((null == obj) || (GetType() != obj.GetType()))
                return false;

            var dst = (Part)obj;
            return PartStyle == dst.PartStyle && 
                   this.PartOrdinal == dst.PartOrdinal &&
                Description.Equals(dst.Description) && ExtQty == dst.ExtQty &&
                SubAssy.Equals(dst.SubAssy) && Info == dst.Info && Notes == dst.Notes && DbId == dst.DbId;
        }

        public override int GetHashCode()
        {
            return PartStyle.GetHashCode() ^ PartOrdinal.GetHashCode() ^ Description.GetHashCode() ^ ExtQty.GetHashCode() ^
                   SubAssy.GetHashCode() ^ Info.GetHashCode() ^ Notes.GetHashCode() ^ DbId.GetHashCode();
        }
    }
}
