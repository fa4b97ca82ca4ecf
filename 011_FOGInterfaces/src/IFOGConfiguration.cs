/*
 * A configuration loadable from XML that has an ID, a caption and a task collection.
 */
namespace FOG.Interfaces
{
public interface IFOGConfiguration : IFOGBaseProjectConfiguration
{
    string ID { get ; set ; }

    string Caption { get ; set ; }

    IFOGTasks Tasks { get ; }
}
}
