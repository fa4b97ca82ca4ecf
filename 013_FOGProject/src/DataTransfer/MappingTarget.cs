/*
 * The target groups that a data transfer mapping can address, numbered from one.
 */
namespace FOG.Project.DataTransfer
{
    public enum MappingTarget
    {
        Network = 1,
        Area = 2,
        Auxiliaries = 3
    }
}
