/*
 * A nullable level with two definedness checks, one of which ignores status.
 */
namespace FOG.Project
{
    public interface ILevelInManhole
    {
        double? Level { get; set; }

        bool IsLevelDefined();

        bool IsLevelDefinedIgnoreStatus();
    }
}
