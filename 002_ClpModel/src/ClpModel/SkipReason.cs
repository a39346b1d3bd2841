/*
 * Gives explicit codes for skip outcomes; NotSkipped is 0, so a default-initialized value means
 * not skipped.
 */
namespace ClpModel
{
    public enum SkipReason
    {
        NotSkipped = 0,
        Undetermined = 1,
        UnspecifiedMaterial = 2,
        NoStockSizes = 3,
        NoStockThickness = 4,
        NoStockWidthLength = 5,
        Banding = 6,
        InsufficientInventory = 7,
        ManualEdit = 8
    }
}
