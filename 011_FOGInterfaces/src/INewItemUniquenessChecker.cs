/*
 * Tests items for uniqueness and maintains the items checked against through Add and Remove.
 */
namespace FOG.Interfaces
{
    public interface INewItemUniquenessChecker<T>
    {
        bool IsUnique(T item);
        void Add(T item);
        void Remove(T item);
    }
}
