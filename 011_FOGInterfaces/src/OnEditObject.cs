/*
 * A callback that takes the string id of the object to edit.
 */
namespace FOG.Interfaces
{
    public delegate void OnEditObject(string id);
}
