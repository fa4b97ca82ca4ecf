// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class ExtranSystem).
using System.Collections.Generic;
using System.Linq;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// The in-memory model of one sewer system: every entity of the model, in creation order.
    /// </summary>
    public class ExtranSystem
    {
        private readonly List<BusinessEntity> _entities = new List<BusinessEntity>();

        /// <summary>Creates an entity of the given kind and adds it to the model.</summary>
        public T CreateEntity<T>() where T : BusinessEntity, new()
        {
            T entity = new T();
            _entities.Add(entity);
            return entity;
        }

        /// <summary>All entities of the given kind (and its subkinds), in creation order.</summary>
        public List<T> GetList<T>() where T : BusinessEntity
        {
            return _entities.OfType<T>().ToList();
        }
    }
}
