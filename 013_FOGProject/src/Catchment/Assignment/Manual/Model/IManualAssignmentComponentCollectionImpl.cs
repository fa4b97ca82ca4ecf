/*
 * Declares a collection of manual assignment components that can be read and removed by index but
 * offers no way to add items.
 */
namespace FOG.Project.Catchment.Assignment.Manual.Model
{
    internal interface IManualAssignmentComponentCollectionImpl
    {
        int Count { get; }
        void RemoveAt(int index);
        FOG.Interfaces.IManualAssignmentComponent this[int index] { get; }
    }
}
