/*
 * Placement of text relative to a point; Center is zero and so is the default.
 */
namespace FOG.Interfaces
{
    public enum StringToPointAlignment : short
    {
        Center = 0,
        Left = 1,
        Right = 2,
        Top = 3,
        Bottom = 4
    }
}
