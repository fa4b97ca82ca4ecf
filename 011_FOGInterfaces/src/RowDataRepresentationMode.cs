/*
 * Layouts for a row's data, stored as short; the default zero is Horizontal, not None, Default or
 * Hidden.
 */
namespace FOG.Interfaces
{
    public enum RowDataRepresentationMode : short
    {
        Horizontal = 0,
        Vertical = 1,
        TwoSideVertical = 2,
        None = 3,
        Default = 4,
        Standart = 5,
        Hidden = 6,
        HorizontalSingle = 7,
        VerticalPair = 8,
        VerticalOneText = 9,
        VerticalTwoTexts = 10,
        TwoRowsNoDetailInterval = 11,
        ShowElementNameInSeparateRow = 12
    }
}
