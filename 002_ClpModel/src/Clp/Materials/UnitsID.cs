/*
 * Lists the units of measure a material quantity can be given in. Each member has an explicit
 * integer, so stored or exchanged numbers keep their meaning if members are reordered.
 */
namespace Clp.Materials
{

    public enum UnitsID
    {
        /// <summary>
        /// Values run from 0 to 34 with no gaps or repeats.
        /// </summary>
        boardFeet = 0,
        cubicFeet = 1,
        squareFeet = 2,
        cubicMeters = 3,
        squareMeters = 4,

        boards = 5,
        linealMeters = 6,
        linealFeet = 7,
        sheets = 8,
        linealInches = 9,

        meters = 10,
        feet = 11,
        yards = 12,
        inches = 13,
        hours = 14,

        pairs = 15,
        sets = 16,
        bags = 17,
        quarts = 18,
        gallons = 19,

        liters = 20,
        boxes = 21,
        pieces = 22,
        pounds = 23,
        kg = 24,   // kilograms,

        pints = 25,
        ounces = 26,
        bottles = 27,
        halfPints = 28,
        days = 29,

        ml = 30,   // milliliter,
        grams = 31,
        tubes = 32,
        cans = 33,
        each = 34
    }
}
