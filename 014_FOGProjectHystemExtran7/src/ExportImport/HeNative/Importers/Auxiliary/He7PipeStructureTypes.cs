/*
 * Registers seven pipe structure kinds by their native data-object type. Each kind has an element
 * name and a predicate that asks the pipe geodatabase cache whether an ID exists as that kind.
 * Callers use it to test an ID against one kind, or to register that ID for deletion from every
 * other kind in which the cache finds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Cache;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.Auxiliary
{
    internal class He7PipeStructureTypes
    {
        /// <summary>
        /// Keyed by native type. Add uses Dictionary.Add, so registering the same type twice
        /// throws.
        /// </summary>
        private readonly Dictionary<Type, PipeStructureType> m_structureTypes = new Dictionary<Type, PipeStructureType>();

        public He7PipeStructureTypes()
        {
            // Every registration sets the predicate, which IsExistingInGeodatabaseCache invokes
            // without a null check.
            Add(new PipeStructureType<PumpeDO>("Pump") {IsExistingInGeodatabaseCacheFunc = (cache, id) => cache.IsPump(id)});
            Add(new PipeStructureType<WehrDO>("Weir") {IsExistingInGeodatabaseCacheFunc = (cache, id) => cache.IsWeir(id)});
            Add(new PipeStructureType<GrundSeitenauslassDO>("Orifice") {IsExistingInGeodatabaseCacheFunc = (cache, id) => cache.IsOrifice(id)});
            Add(new PipeStructureType<QReglerDO>("QController") {IsExistingInGeodatabaseCacheFunc = (cache, id) => cache.HasQController(id)});
            Add(new PipeStructureType<HReglerDO>("HController") {IsExistingInGeodatabaseCacheFunc = (cache, id) => cache.HasHController(id)});
            Add(new PipeStructureType<DrosselDO>("Throttle") {IsExistingInGeodatabaseCacheFunc = (cache, id) => cache.IsThrottle(id)});
            Add(new PipeStructureType<SchieberDO>("Valve") {IsExistingInGeodatabaseCacheFunc = (cache, id) => cache.IsValve(id)});
        }

        private void Add(PipeStructureType structureType)
        {
            m_structureTypes.Add(structureType.NativeHe7Type, structureType);
        }

        public bool IsExistingInGeodatabaseCache<T>(He7PipeGeodatabaseCache cache, string id) where T : KanteDO
        {
            // The lookup uses the exact type T, so a KanteDO subtype that is not registered throws
            // KeyNotFoundException.
            return m_structureTypes[typeof (T)].IsExistingInGeodatabaseCache(cache, id);
        }

        public void AddConcurrentStructuresToDeleting<T>(He7PipeGeodatabaseCache cache, string id, IFogPostponedDeletingTask deletingTask) where T : KanteDO
        {
            // Every kind except T is checked. For example, with T = WehrDO and an ID that the
            // cache reports as both a pump and a valve, deletions are registered under "Pump" and
            // "Valve".
            foreach (PipeStructureType othertype in m_structureTypes.Values.Where(t => t.NativeHe7Type != typeof(T)))
            {
                if (othertype.IsExistingInGeodatabaseCache(cache, id))
                {
                    // Only registers the deletion; the postponed task carries it out.
                    deletingTask.RegisterForDelete(othertype.ElementName, id);
                }
            }
        }

        /// <summary>
        /// The non-generic base lets entries of different structure types share one dictionary.
        /// </summary>
        private abstract class PipeStructureType
        {
            protected PipeStructureType(string elementName)
            {
                if (elementName == null) throw new ArgumentNullException("elementName");
                ElementName = elementName;
            }

            public string ElementName { get; private set; }
            public Func<He7PipeGeodatabaseCache, string, bool> IsExistingInGeodatabaseCacheFunc { get; set; }

            public bool IsExistingInGeodatabaseCache(He7PipeGeodatabaseCache cache, string id)
            {
                return IsExistingInGeodatabaseCacheFunc.Invoke(cache, id);
            }

            public abstract Type NativeHe7Type { get; }
        }

        /// <summary>
        /// The generic parameter only supplies the native type that serves as the dictionary key.
        /// </summary>
        private class PipeStructureType<TStruct> : PipeStructureType where TStruct : BusinessEntity
        {
            public PipeStructureType(string elementName)
                : base(elementName)
            {
            }

            public override Type NativeHe7Type
            {
                get
                {
                    return typeof (TStruct);
                }
            }
        }
    }
}
