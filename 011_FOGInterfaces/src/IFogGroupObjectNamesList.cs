using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// Максимально ориентирован на обработку результатов объекта группового редактирования.
    /// Работает только с именами.
    /// </summary>
    public interface IFogGroupObjectNamesList : IEnumerable<IFOGObjectName>
    {
        /// <summary>
        /// Adds one name.
        /// </summary>
        void Add(IFOGObjectName name);

        /// <summary>
        /// Adds all names from another list.
        /// </summary>
        void Add(IFogGroupObjectNamesList namesList);

        void Remove(IFOGObjectName name);

        /// <summary>
        /// Looks a name up by object id.
        /// </summary>
        IFOGObjectName Get(int oid);

        /// <summary>
        /// Looks a name up by its textual id.
        /// </summary>
        IFOGObjectName Get(string id);

        void Clear();

        /// <summary>
        /// The object group these names belong to.
        /// </summary>
        IFogObjectGroup ListGroup { get; set; }

        bool Contains(IFOGObjectName name);

        IFOGObjectName this[int index] { get; set; }

        int Count { get; }

        /// <summary>
        /// Tells whether the names are fully described. CompleteNames fills in the ids that are
        /// missing.
        /// </summary>
        bool IsWellDescribed { get; }

        /// <summary>
        /// Заполнить недостающие идентификаторы идентификаторами с подходящим состоянием удаленности.
        /// Заполнение по OID возможно только для имен, полученных из текущей сессии геообработки, потому что
        /// в остальных случаях произойдет путаница с OID.
        /// </summary>
        /// <param name="completeOID"></param>
        /// <param name="completeID"></param>
        void CompleteNames(bool completeOID, bool completeID);

        /// <summary>
        /// Builds a query filter that matches the listed object names.
        /// </summary>
        string MakeWhereClauseForObjectNames();
    }
}
