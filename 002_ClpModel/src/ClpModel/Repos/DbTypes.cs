/*
 * Defines SQLite table rows. One row type holds the database version and cut-tracking method, and
 * one row type per diagram, part and bill-of-materials line holds only its user-changeable state.
 * Each state constructor copies the item's DbId into the primary key, so a row lines up with its
 * in-memory object. The parameterless constructors let SQLite build rows when reading.
 */
using System;
using ClpCore;
using Clp.ListOptimizerService;
using Clp.Layout;
using SQLite;
using ClpCore.Platform;
using ClpModel.Agents;

namespace ClpModel.Repos
{
    public class DbVersion
    {
        public DbVersion() {}
        /// <summary>
        /// A plain primary key without auto-increment, unlike the three state tables.
        /// </summary>
        [PrimaryKey]
        public int Id { get; set; }
        public int Version { get; set; }
        public CutCountTrackingMethod CutTrackMethod { get; set; }
    }

    public class DiagramState
    {
        public DiagramState() { }
        /// <summary>
        /// Fills DoneCount and SelectedStyle from the stack but leaves Checked at false.
        /// </summary>
        public DiagramState(DiagramStack stack)
        {
            Id = stack.DbId;
            DoneCount = stack.DoneCount;
            SelectedStyle = stack.CurrentStyle;
        }
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public bool Checked { get; set; }
        public GeometryStyle SelectedStyle { get; set; }
        public uint DoneCount { get; set; }
    }

    public class PartState
    {
        public PartState() {}
        public PartState(Part part)
        {
            Id = part.DbId;
            Checked = part.Checked;
            CutCount = part.CutCount;
        }

        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public bool Checked { get; set; }
        public uint CutCount { get; set; }
    }

    public class BomLineItemState
    {
        public BomLineItemState() {}
        public BomLineItemState(BomLineItem item)
        {
            Id = item.DbId;
            Checked = item.Checked;
        }

        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public bool Checked { get; set; }
    }
}
