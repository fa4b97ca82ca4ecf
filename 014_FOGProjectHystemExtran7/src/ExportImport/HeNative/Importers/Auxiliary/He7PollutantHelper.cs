/*
 * Collects the pollutant names an import should consider. It always takes the IDs already in the
 * Pollutants element. When not importing in Update mode, and only when the pollutant importer is
 * among the enabled converters, it also adds the pollutant names from the native model.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.Structure;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.Auxiliary
{
    internal static class He7PollutantHelper
    {
         public static HashSet<string> GetAllPollutantNamesToConsider(IFogStructure structure, IHe7NativeObjectModel model, IHe7NativeImportContext context)
         {
             // The returned set is extended in place, and a name present in both sources appears
             // only once.
             HashSet<string> result = structure["Pollutants"].GetAllIds();
             if (context.ImportMode != He7NativeImportExportMode.Update)
             {
                 if (context.EnabledConverterOptions.Any(o => o.SectionConverterType == typeof(He7PollutantImporter)))
                 {
                     foreach (StoffgroesseDO pollutant in model.NativeObjectModel.GetList<StoffgroesseDO>())
                     {
                         result.Add(pollutant.Name);
                     }
                 }
             }
             return result;
         }
    }
}
