/*
 * Plain validation outcomes that count from 0 to 3 and are not flags; in
 * FogObjectValidationResultTypes Warning is 4, so the two enums cannot be cast into each other.
 */
namespace FOG.Interfaces
{
    public enum FogValidationResultTypes
    {
        None,

        Critical,

        YesNoQuestion,

        Warning
    }
}
