/*
 * Base for caches over the native HE object model; it keeps the model passed in for subclasses.
 */
using Evdania.Business.Framework;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Cache
{
    internal abstract class He7NativeImportCache
    {
        protected He7NativeImportCache(IHe7NativeObjectModel objectModel)
        {
            Model = objectModel;
        }

        protected IHe7NativeObjectModel Model { get; private set; }

        /// <summary>
        /// Adds the Name of every entity of type T in the given model to ids, leaving names already
        /// present as they are.
        /// </summary>
        protected void CacheEntityIdsIntoSet<T>(IHe7NativeObjectModel objectModel, HashSet<string> ids)
            where T : BusinessEntity
        {
            foreach (T entity in objectModel.GetList<T>())
                if (!ids.Contains(entity.Name))
                    ids.Add(entity.Name);
        }
    }
}
