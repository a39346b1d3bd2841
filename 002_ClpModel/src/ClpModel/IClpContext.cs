/*
 * Declares two contracts. IClpContext is the model that holds the active project package and
 * exposes its diagrams, groups, parts and bill-of-materials lines, along with load, delete and
 * update operations. IUserPrefs holds display preferences such as dimension formatters, report
 * unit converters, project sort order, length-by-width order and the quantity display style. Each
 * raises a parameterless event, ModelChanged or PrefsChanged, so listeners can refresh. IUserPrefs
 * also lets a caller raise PrefsChanged directly through FireChangedEvent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using ClpCore.Dimensions;
using ClpCore.Formatting;
using ClpCore;
using ClpModel.Repos;

namespace ClpModel
{
    public interface IClpContext
    {
        event Action ModelChanged;
        IEnumerable<ProjectMetaData> GetAvailableProjectsMetaData();
        string ActiveProjectName { get;  }
        Package ActivePackage { get; }
        void LoadProject(string projectName, CancellationToken ct);
        string PrepareFileForOpenUrl(string filepathToOpen, Stream inStream);
        void DeletePackage(string projectName);
        List<DiagramGroup> DiagramGroups { get; }
        List<DiagramStack> AllDiagrams { get; }
        DiagramGroup GetGroupForStack(DiagramStack stack);
        void UpdateDiagram(DiagramStack stack);
        /// <summary>
        /// Takes the done count as a separate argument, unlike UpdateDiagram, which takes only the
        /// stack.
        /// </summary>
        void UpdateDiagramDoneCount(DiagramStack stack, uint doneCount);
        void UpdatePart(Part part);
        MilledPart FindMilledPartByOrdinal(uint selectedPartOrdinal);
        void UpdateBomLineItem(BomLineItem lineItem);
        List<BomLineItem> BomLineItems { get; }
        void UpdateCutCountTrackingMethod(CutCountTrackingMethod method);
    }

    public interface IUserPrefs
    {
        bool IsFirstRun { get; }
        bool IsFirstTimeInfoAlreadyShown { get; set; }
        DimensionPreFormatter DimFormatter { get; set; }
        LinealUnitsConverter ReportsLinealUnitsConverter { get; set; }
        AreaUnitsConverter ReportsAreaUnitsConverter { get; set; }
        bool IsSortProjectsByDate { get; set; }
        bool IsLxW { get; set; }
        QtyDisplayStyle PartQtyDisplayStyle { get; set; }

        /// <summary>
        /// Takes a MeasurementSystem so the default formatters can differ between measurement
        /// systems.
        /// </summary>
        void ResetDefaultDimFormatters(MeasurementSystem system);
        void SetEnglishFormatUseFractions(bool fractions);
        void SetDimDisplayPrecision(int digitsPrecision);
        event Action PrefsChanged;
        void FireChangedEvent();

        /// <summary>
        /// Named for testing use, alongside the first-run properties IsFirstRun and
        /// IsFirstTimeInfoAlreadyShown.
        /// </summary>
        void TestingResetFirstRunFlags();

        bool DisableCrashReporting { get; set; }
    }
}
