/*
 * Coordinate tool that names its owner and the receiver it notifies.
 */
namespace FOG.Interfaces
{
    public interface IFogCoordinateTool
    {
        string OwnerName { get; set; }

        IFogCoordinateToolReceiver CoordinateReceiver { get; set; }
    }
}
