/*
 * Names the four unit styles a dimension can be shown in.
 */
namespace ClpModel
{
    public enum DimensionUnits { Inches, MM, DecimalInches, CADInches }
}
