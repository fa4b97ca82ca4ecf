/*
 * Contract for an export updater that takes business entities keyed by name, can report progress
 * to a dialog, and returns simple messages.
 */
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.ExportImport
{
    public interface IHe7NativeParentUpdaterForExport<T> where T : Evdania.Business.Framework.BusinessEntity
    {
        FOG.Interfaces.IFogProgressBar ProgressDialog { get; set; }

        void Initialize();

        FOG.Interfaces.IFogSimpleMessages Update(IDictionary<string, T> structuresByName);
    }
}
