/*
 * A table-based item that also carries its owner's bottom level as a double.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    public interface IHe7BasinTabularDataItem : IFogDatabaseTableBasedSpecialItem
    {
        // Properties
        double OwnerBottomLevel { get; set; }
    }
}
