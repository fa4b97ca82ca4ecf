/*
 * Opens the Ereignisbibliothek import on a native model built from the project. When that import
 * finishes, it fills in missing result file names and imports rain rasters and Hystem and Extran
 * parameter sets back as new elements. The model outlives RunUnsafe: it is held in a field and
 * disposed by whichever of the form's ImportAborted or ImportFinished handlers runs.
 * GetProjectCenter gives the form the centre of the project's data, and a Raster_Data folder under
 * the project path, created first if absent, is passed along with it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NetTopologySuite.Geometries;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using FOG.Project.HystemExtran7.Properties;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core;

namespace FOG.Project.HystemExtran7.Assistants
{
    internal class HeStormEventLibraryAssistant : He7NativeAssistant
    {
        private const string RASTER_DIR_NAME = "Raster_Data";

        /// <summary>
        /// Held as a field because ImportResults runs later from an event handler, not inside
        /// RunUnsafe.
        /// </summary>
        private IHe7NativeObjectModel m_nativeModel;

        public HeStormEventLibraryAssistant(IFogStructure structure)
            : base(structure)
        {
        }

        protected override void RunUnsafe()
        {
            var exportOptions = new ExportToHe7NativeOptions(m_structure.Project);
            m_nativeModel = ExportToHe7NativeObjectModel(exportOptions, new ExportToHe7SpecialOptions(false, false));
            AddDummies<RegenrasterDO>(m_nativeModel, "RainRaster");
            AddDummies<HystemParametersatzDO>(m_nativeModel, "HystemParameterSets");
            AddDummies<ExtranParametersatzDO>(m_nativeModel, "ExtranParameterSets");
            InitializeEditorManager(m_nativeModel.NativeObjectModel);
            var frmEreignisbibliothek = new Ereignisbibliothek();

            frmEreignisbibliothek.ImportAborted += (a, b) => { m_nativeModel.Dispose(); };
            // The import must run before Dispose, since ImportResults reads the model.
            frmEreignisbibliothek.ImportFinished += (a, b) =>
            {
                ImportResults();
                m_nativeModel.Dispose();
            };

            var rasterFolder = Path.Combine(m_structure.Project.ProjectPath, RASTER_DIR_NAME);

            if (!Directory.Exists(rasterFolder))
            {
                Directory.CreateDirectory(rasterFolder);
            }

            // The handlers are attached before this call, so they are in place whenever the form
            // raises them.
            frmEreignisbibliothek.Import((ExtranSystem)m_nativeModel.NativeObjectModel, GetProjectCenter(), rasterFolder);
        }

        private void ImportResults()
        {
            var projectFilename = Path.GetFileName(m_structure.Project.ProjectPath);

            // Only parameter sets with no output file get one: for a project folder Proj1 and set
            // Run1 this yields Proj1-Run1_EXT.idbr.
            foreach (var extEntity in m_nativeModel.NativeObjectModel.GetList<ExtranParametersatzDO>().Where(ext => String.IsNullOrEmpty(ext.ErgebnisAusgabedatei)))
            {
                extEntity.ErgebnisAusgabedatei = projectFilename + "-" + extEntity.Name + "_EXT.idbr";
            }

            // Hystem sets get the same pattern, ending in _HYS.idbr.
            foreach (var hysEntity in m_nativeModel.NativeObjectModel.GetList<HystemParametersatzDO>().Where(hys => String.IsNullOrEmpty(hys.ErgebnisAusgabedatei)))
            {
                hysEntity.ErgebnisAusgabedatei = projectFilename + "-" + hysEntity.Name + "_HYS.idbr";
            }

            var importOptions
                = new ImportFromHe7NativeOptions
                      {
                          ImportMode = He7NativeImportExportMode.NewElements
                      };
            importOptions.AddRainRasterSection();
            importOptions.AddHystemParameterSetsSection();
            importOptions.AddExtranParameterSetsSection();
            ImportFromHe7NativeObjectModel(
                m_nativeModel,
                importOptions,
                Resources.FLAT_CONCEPT_ASSISTANT);
        }

        /// <summary>
        /// Unions the extents of hierarchical and file classes that have features, each projected
        /// into the calculation spatial reference, and returns the centroid of the union.
        /// </summary>
        private Coordinate GetProjectCenter()
        {
            var includedElementTypes
                = new HashSet<ObjectClassType> {ObjectClassType.HierarchicalObjectClass, ObjectClassType.File};

            var envelope = new EnvelopeClass();
            envelope.SpatialReference = m_structure.CalculationSpatialReference;

            foreach (var element in m_structure.Elements.Where(element => includedElementTypes.Contains(element.ClassType) && element.FeatureCount > 0))
            {
                var geoDataSet = element.ESRIFeatureClass as IGeoDataset;

                if (geoDataSet != null)
                {
                    GdbUtils.UpdateFeatureClassExtent(element.ESRIFeatureClass);
                    IEnvelope layerExtent = geoDataSet.Extent;
                    GeometryUtils.Project(layerExtent, m_structure.CalculationSpatialReference);
                    envelope.Union(layerExtent);
                }
            }

            // With no qualifying layers the envelope stays empty and (0, 0) is returned.
            if (!envelope.IsEmpty)
            {
                return new Coordinate(envelope.Centroid.X, envelope.Centroid.Y);
            }

            return new Coordinate(0, 0);
        }
    }
}
