/*
 * Three part lists, milled, non-milled and labor, that Project adopts directly rather than
 * copying.
 */
using System.Collections.Generic;

namespace ClpModel
{
    public class PartLists
    {
        public List<MilledPart> milled = new List<MilledPart>();
        public List<NonMilledPart> nonMilled = new List<NonMilledPart>();
        public List<NonMilledPart> labor = new List<NonMilledPart>();
    }
}
