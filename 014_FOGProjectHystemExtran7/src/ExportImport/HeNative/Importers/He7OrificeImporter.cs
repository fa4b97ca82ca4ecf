/*
 * Imports orifices into the "Orifice" table. Assign first lets the pipe structure base fill the
 * values it handles, then writes the orifice columns from OrificeID through CrossSectionWidth.
 */
using System;
using System.Windows.Forms;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;

using Evdania.Extran.Data.DataObjects;
using FOG.Common.ArcGisSystem;
using FOG.Common;
using Evdania.Extran.Data.ExtranIO;
using ESRI.ArcGIS.ConversionTools;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geoprocessing;
using log4net;
using Evdania.Extran.Data.Net;
using FOG.Project.HystemExtran7.SpecificObjects.CrossingSections;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    /// <summary>
    /// Import orifices into HD7
    /// </summary>
    internal sealed class He7OrificeImporter
        :
        He7PipeStructureImporter<GrundSeitenauslassDO>
    {
        public He7OrificeImporter(IFogStructure structure)
            : base(structure)
        {
            ElementToImportInto = Structure["Orifice"];
        }

        /// <summary>
        /// The base call comes first, so if it writes any of the same columns, the values set below
        /// take effect.
        /// </summary>
        protected override void Assign(GrundSeitenauslassDO entity, IRowBuffer row)
        {
            base.Assign(entity, row);

            // OrificeID repeats the entity name, and Type is cast to short before storage.
            ElementToImportInto.SetRowValue(row, "OrificeID", entity.Name);
            ElementToImportInto.SetRowValue(row, "Type", (short)entity.Typ);
            ElementToImportInto.SetRowValue(row, "Coefficient", entity.Auslassbeiwert);
            ElementToImportInto.SetRowValue(row, "BottomLine", entity.HoeheUnterkante);
            ElementToImportInto.SetRowValue(row, "NoReturnFlow", entity.Rueckschlagklappe);
            ElementToImportInto.SetRowValue(row, "TimeToOpenClose", entity.Oeffnungszeit);
            ElementToImportInto.SetRowValue(row, "CrossSectionType", entity.ProfiltypGS);
            // Geometrie1 supplies the cross-section height and Geometrie2 its width.
            ElementToImportInto.SetRowValue(row, "CrossSectionHeight", entity.Geometrie1);
            ElementToImportInto.SetRowValue(row, "CrossSectionWidth", entity.Geometrie2);
        }
    }
}
