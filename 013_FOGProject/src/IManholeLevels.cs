/*
 * Nullable top and bottom levels, with two checks for a defined bottom level.
 */
namespace FOG.Project
{
    public interface IManholeLevels
    {
        double? TopLevel { get; set; }

        double? BottomLevel { get; set; }

        bool IsBottomLevelDefined();

        bool IsBottomLevelDefinedIgnoreStatus();
    }
}
