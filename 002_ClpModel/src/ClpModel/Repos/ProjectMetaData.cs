/*
 * Per-project summary row stored through SQLite and keyed by project name, holding load date, part
 * and diagram counts and total cost. Status is runtime-only and not stored.
 */
using System;
using SQLite;

namespace ClpModel.Repos
{
    public class ProjectMetaData
    {
        public ProjectMetaData()
        {
            Status = MetaDataStatus.NotAvailable;
        }

        public ProjectMetaData(String name)
        {
            // Unlike the other constructors, this one leaves Status at the enum's default value.
            ProjectName = name;
        }

        public ProjectMetaData(String name, DateTime loadDate, MetaDataStatus status)
        {
            ProjectName = name;
            LoadDate = loadDate;
            Status = status;
        }

        [Ignore]
        public MetaDataStatus Status { get; set; }

        [PrimaryKey]
        public String ProjectName { get; set; }

        public DateTime LoadDate { get; set; }

        public uint PartsCount { get; set; }

        public uint DiagramsCount { get; set; }

        public decimal TotalCost { get; set; }
    }
}
