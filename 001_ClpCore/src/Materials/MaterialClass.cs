namespace ClpCore.Materials
{
    /// <summary>
    /// The class of a material. The values are the codes a package stores (1 to 4); the other
    /// names are the same classes as the callers name them.
    /// </summary>
    public enum MaterialClass
    {
        RoughLumber = 1,
        SheetGoods = 2,
        DimLumber = 3,
        NonMilled = 4,

        NaturalStock = RoughLumber,
        RoughCut = RoughLumber,
        Dowels = RoughLumber,

        SheetStock = SheetGoods,
        SheetGood = SheetGoods,
        SheetMaterial = SheetGoods,
        Sheet = SheetGoods,
        Softgoods = SheetGoods,
        Planar = SheetGoods,

        Fabric = DimLumber,
        DimensionLumber = DimLumber,
        Boards = DimLumber,
        Lumber = DimLumber,
        Lineal = DimLumber,

        OtherItems = NonMilled,
        Hardware = NonMilled,
        Byproduct = NonMilled,
    }
}
