/*
 * A delegate that builds a row name string from an info item.
 */
namespace FOG.Project.SpecificObjects.Info
{
    internal delegate string RowNameConstructor( IInfoItem item );
}
