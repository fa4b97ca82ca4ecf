/*
 * Registers seven native structure types that can share an ID with a pipe, each paired with a
 * check against He7NativePipesCache and a delete in the native model.
 * HasConcurrentItemOfSameIdInModelCache asks whether an ID is cached under any registered type
 * other than T. DeleteConcurrentsInModel removes the ID from the model under RohrDO and under
 * every registered type except T. The cache checks read sets filled by CacheStructures, so that
 * must run first.
 */
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters.Auxiliary
{
    internal class He7PipeStructureTypes
    {
        private readonly List<PipeStructureType> m_structureTypes = new List<PipeStructureType>();

        public He7PipeStructureTypes()
        {
            Add(new PipeStructureType<PumpeDO>((cache, id) => cache.ContainsPump(id)));
            Add(new PipeStructureType<WehrDO>((cache, id) => cache.ContainsWeir(id)));
            Add(new PipeStructureType<GrundSeitenauslassDO>((cache, id) => cache.ContainsOrifice(id)));
            Add(new PipeStructureType<QReglerDO>((cache, id) => cache.ContainsQController(id)));
            Add(new PipeStructureType<HReglerDO>((cache, id) => cache.ContainsHController(id)));
            Add(new PipeStructureType<DrosselDO>((cache, id) => cache.ContainsThrottle(id)));
            Add(new PipeStructureType<SchieberDO>((cache, id) => cache.ContainsValve(id)));
        }

        private void Add(PipeStructureType structureType)
        {
            m_structureTypes.Add(structureType);
        }

        /// <summary>
        /// RohrDO is not registered, so a plain pipe with the same ID never counts here. With T as
        /// WehrDO, an ID cached as a pump gives true.
        /// </summary>
        public bool HasConcurrentItemOfSameIdInModelCache<T>(Cache.He7NativePipesCache cache, string id) where T : KanteDO
        {
            return m_structureTypes.Any(structureType =>
                structureType.NativeHe7Type != typeof (T)
                && structureType.IsContainedInModelCacheFunc(cache, id));
        }

        public void DeleteConcurrentsInModel<T>(IHe7NativeObjectModel model, string id) where T : KanteDO
        {
            // With T as WehrDO, the ID is deleted as RohrDO, then as pump, orifice, Q and H
            // controller, throttle and valve, leaving only the weir. With T as RohrDO, the pipe is
            // kept and all seven registered types are deleted.
            if (typeof(T) != typeof(RohrDO))
                model.DeleteEntity<RohrDO>(id);

            foreach (var t in m_structureTypes.Where(t => t.NativeHe7Type != typeof(T)))
                t.DeleteEntryInModel(model, id);
        }

        private abstract class PipeStructureType
        {
            public abstract Type NativeHe7Type { get; }
            public abstract void DeleteEntryInModel(IHe7NativeObjectModel model, string id);

            /// <summary>
            /// The null check makes a missing predicate fail at registration rather than later
            /// inside Any.
            /// </summary>
            protected PipeStructureType(Func<Cache.He7NativePipesCache, string, bool> isContainedInModelCacheFunc)
            {
                if (isContainedInModelCacheFunc == null)
                {
                    throw new ArgumentNullException("isContainedInModelCacheFunc");
                }
                IsContainedInModelCacheFunc = isContainedInModelCacheFunc;
            }

            public Func<Cache.He7NativePipesCache, string, bool> IsContainedInModelCacheFunc { get; private set; }
        }

        private class PipeStructureType<TStruct> : PipeStructureType
            where TStruct : Evdania.Business.Framework.BusinessEntity
        {
            public PipeStructureType(Func<Cache.He7NativePipesCache, string, bool> isContainedInModelCacheFunc)
                : base(isContainedInModelCacheFunc)
            {
            }

            public override Type NativeHe7Type
            {
                get { return typeof(TStruct); }
            }

            public override void DeleteEntryInModel(IHe7NativeObjectModel model, string id)
            {
                model.DeleteEntity<TStruct>(id);
            }
        }
    }
}
