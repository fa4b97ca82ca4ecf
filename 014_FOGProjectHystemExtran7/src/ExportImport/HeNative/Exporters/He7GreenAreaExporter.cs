/*
 * Exports green-area rows by reusing the real-geometry area export, with the area type fixed:
 * GetFlaechentyp ignores the parameter set and always returns BewachsenBefestigt.
 */
#region Using Directives

using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

#endregion

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal sealed class He7GreenAreaExporter : He7AreaWithRealGeometryExporter
    {
        #region Constructor

        public He7GreenAreaExporter(IFogProject project) : base(project)
        {
            ExportedElement = Structure["Green"];
        }

        #endregion

        #region Overrides of He7AreaWithRealGeometryExporter

        protected override EFlaechentyp GetFlaechentyp(string parameterSet)
        {
            return EFlaechentyp.BewachsenBefestigt;
        }

        #endregion
    }
}
