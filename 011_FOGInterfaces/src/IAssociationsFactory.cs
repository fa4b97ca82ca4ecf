/*
 * Registry of table associations, added one at a time and looked up by table name through the
 * indexer.
 */
namespace FOG.Interfaces
{
    public interface IAssociationsFactory
    {
        ITableAssociations this[string fogTableName] { get; }

        void AddAssociation(ITableAssociations assotiations);
    }
}
