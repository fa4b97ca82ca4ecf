/*
 * Creates new items of type T from a call that takes no arguments.
 */
namespace FOG.Interfaces
{
    public interface IObjectConstructorFactory<T>
    {
        T CreateNewItem();
    }
}
