using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Settings;
using FOG.Project.Structure;

namespace FOG.Project.Network.Construction
{
    /// <summary>
    /// Builds a pipe network along a drawn path: manhole i and manhole i+1 are the ends of pipe i.
    /// New manholes are created first, then one pipe per path segment with levels from the chosen
    /// levels calculator.
    /// </summary>
    public abstract class FogPipeNetworkConstructor
    {
        protected FogPipeNetworkConstructor(IBelnoTra extension)
        {
            if (extension == null)
            {
                throw new ArgumentNullException("extension");
            }
            Extension = extension;
        }

        protected IBelnoTra Extension { get; private set; }

        protected IFogProject CurrentProject
        {
            get { return Extension.ProjectRepository.CurrentProject; }
        }

        protected IFogStructure Structure
        {
            get { return CurrentProject == null ? null : CurrentProject.Structure; }
        }

        public FogManholeConstructor ManholeConstructor { get; set; }

        public FogNetworkSlopeCalculator SlopeCalculator { get; set; }

        /// <summary>
        /// The spatial reference the path was drawn in; pipe shapes are projected from it into the
        /// pipe layer.
        /// </summary>
        public ISpatialReference MapSpatialReference { get; set; }

        /// <summary>
        /// Asks the user for the parameters and builds the network; false when the user cancels.
        /// </summary>
        public bool CreatePipeNetwork(INewNetworkPathSource pathSource)
        {
            INewNetworkPathParameters parameters = CreateInitializedParameters(pathSource);
            if (ShowDialogForCreatePipeNetwork(pathSource, parameters) != DialogResult.OK)
            {
                return false;
            }
            ConstructPipeNetwork(pathSource, parameters);
            return true;
        }

        /// <summary>
        /// Builds the network without a dialog; the parameters may be changed before the build.
        /// </summary>
        public void CreatePipeNetworkForTest(INewNetworkPathSource pathSource, Action<INewNetworkPathParameters> modifyParameters)
        {
            INewNetworkPathParameters parameters = CreateInitializedParameters(pathSource);
            if (modifyParameters != null)
            {
                modifyParameters(parameters);
            }
            ConstructPipeNetwork(pathSource, parameters);
        }

        protected abstract DialogResult ShowDialogForCreatePipeNetwork(INewNetworkPathSource pathSource, INewNetworkPathParameters parameters);

        protected virtual INewNetworkPathParameters CreateNewNetworkPathParameters()
        {
            return new NewNetworkPathParameters();
        }

        /// <summary>
        /// Writes the pipe's own parameters into its buffer; the ids, ends, levels and shape are
        /// already set.
        /// </summary>
        protected virtual void CreatePipe(IFeatureBuffer featureBuffer, IFogElement pipeElement, INewPipeParameters parameters)
        {
        }

        /// <summary>
        /// Called once all pipes are stored, with their ids in path order.
        /// </summary>
        protected virtual void OnPipesCreated(string[] pipeIds, INewPipeParameters parameters)
        {
        }

        private INewNetworkPathParameters CreateInitializedParameters(INewNetworkPathSource pathSource)
        {
            if (pathSource.Manholes == null || pathSource.PipeGeometries == null
                || pathSource.Manholes.Count != pathSource.PipeGeometries.Count + 1)
            {
                throw new ArgumentException("A path needs one manhole more than it has pipes.", "pathSource");
            }

            INewNetworkPathParameters parameters = CreateNewNetworkPathParameters();
            ISpatialReference calculationReference = Structure.CalculationSpatialReference;
            foreach (IPolyline pipeGeometry in pathSource.PipeGeometries)
            {
                var projected = (IPolyline)GeometryUtils.CopyAndProject(pipeGeometry, calculationReference);
                parameters.PipeLengths.Add(projected.Length);
                parameters.TotalLength += projected.Length;
            }

            IFogElement manholeElement = Structure[StructureConstants.Manholes.ELEMENT_NAME];
            foreach (IManholeToCreate manhole in pathSource.Manholes)
            {
                var existingManhole = manhole as IExistingManholeReference;
                parameters.ManholeLevelsCollection.Add(existingManhole == null
                    ? new ManholeLevels()
                    : ReadManholeLevels(manholeElement, existingManhole.FeatureOid));
            }

            if (pathSource.ManholePrototype != null)
            {
                parameters.ManholePrototype = ReadManholeRow(manholeElement, pathSource.ManholePrototype.FeatureOid);
            }
            return parameters;
        }

        private static IManholeLevels ReadManholeLevels(IFogElement manholeElement, int oid)
        {
            IFeature manhole = manholeElement.ESRIFeatureClass.GetFeature(oid);
            var levels = new ManholeLevels
            {
                TopLevel = ReadLevel(manhole, manholeElement.Fields.FindESRIIndex(StructureConstants.Manholes.TOP_LEVEL)),
                BottomLevel = ReadLevel(manhole, manholeElement.Fields.FindESRIIndex(StructureConstants.Manholes.BOTTOM_LEVEL))
            };
            CommonUtils.ReleaseComObject(manhole);
            return levels;
        }

        private static double? ReadLevel(IFeature feature, int fieldIndex)
        {
            if (fieldIndex < 0)
            {
                return null;
            }
            object value = GdbUtils.GetRowValue(feature, fieldIndex);
            return CommonUtils.IsNull(value) ? (double?)null : Convert.ToDouble(value);
        }

        private static IFogRow ReadManholeRow(IFogElement manholeElement, int oid)
        {
            IFeature manhole = manholeElement.ESRIFeatureClass.GetFeature(oid);
            IFogRow row = manholeElement.CreateRow(oid);
            row.FromRowBuffer(manhole);
            CommonUtils.ReleaseComObject(manhole);
            return row;
        }

        /// <summary>
        /// Levels run from StartLevel to EndLevel when both are given, else they follow the
        /// terrain at BelowTerrain depth when a terrain is loaded; otherwise no levels are set.
        /// </summary>
        private NetworkLevelsCalculator CreateLevelsCalculator(INewNetworkPathParameters parameters)
        {
            var factory = new NetworkLevelsCalculatorFactory();
            if (!double.IsNaN(parameters.StartLevel) && !double.IsNaN(parameters.EndLevel))
            {
                return factory.CreateFromToInterpolationLevelsCalculator(parameters, SlopeCalculator);
            }
            if (!double.IsNaN(parameters.BelowTerrain) && Structure.RasterLayer != null)
            {
                return factory.CreateBelowTerrainLevelsCalculator(parameters, Structure.RasterLayer, MapSpatialReference);
            }
            return factory.CreateDummyCalculator(parameters);
        }

        private void ConstructPipeNetwork(INewNetworkPathSource pathSource, INewNetworkPathParameters parameters)
        {
            NetworkLevelsCalculator levelsCalculator = CreateLevelsCalculator(parameters);
            // Levels between the ends are rounded to the network's precision, the one the dialog shows.
            levelsCalculator.Precision = FogPrecisionProvider.GetPrecision(Structure);
            levelsCalculator.Prepare(pathSource.Manholes);

            IFogElement pipeElement = Structure[StructureConstants.Pipes.ELEMENT_NAME];
            IFeatureClass pipeClass = pipeElement.ESRIFeatureClass;
            ISpatialReference pipeReference = GdbUtils.GetSpatialReference(pipeClass);

            FogWorkspaceEditingOperation editOperation = null;
            try
            {
                editOperation = FogWorkspaceEditingOperation.Create(Structure.Workspace);
                editOperation.StartEditing();
                List<FogConstructedManhole> manholes = ManholeConstructor.CreateManholes(pathSource.Manholes, parameters, levelsCalculator);

                int pipeCount = pathSource.PipeGeometries.Count;
                string[] pipeIds = new string[pipeCount];
                IList<string> newIds = pipeElement.GetNewUniqueIds(pipeCount);
                INewPipeParameters pipeParameters = null;
                using (FOGCursor cursor = FOGCursor.MakeInsertCursor(pipeClass))
                {
                    for (int i = 0; i < pipeCount; i++)
                    {
                        pipeIds[i] = newIds[i];
                        pipeParameters = parameters.CreatePipeParameters(i);
                        double? fromLevel = GetLevel(manholes[i]);
                        double? toLevel = GetLevel(manholes[i + 1]);
                        pipeParameters.FromLevel = fromLevel ?? double.NaN;
                        pipeParameters.ToLevel = toLevel ?? double.NaN;
                        if (fromLevel.HasValue && toLevel.HasValue && SlopeCalculator != null)
                        {
                            pipeParameters.Slope = SlopeCalculator.CalculateSlopeInFormattedUnits(fromLevel.Value, toLevel.Value, pipeParameters.Length);
                            pipeParameters.PreciseSlope = SlopeCalculator.CalculateSlopePrecise(fromLevel.Value, toLevel.Value, pipeParameters.Length);
                        }

                        IFeatureBuffer buffer = GdbUtils.CreateFeatureBuffer(pipeClass);
                        IPolyline shape = (IPolyline)GeometryUtils.CreateCopy(pathSource.PipeGeometries[i]);
                        if (shape.SpatialReference == null && MapSpatialReference != null)
                        {
                            shape.SpatialReference = MapSpatialReference;
                        }
                        buffer.Shape = GeometryUtils.CopyAndProject(shape, pipeReference);

                        pipeElement.SetRowValue(buffer, StructureConstants.Pipes.PIPE_ID, pipeIds[i]);
                        pipeElement.SetRowValue(buffer, StructureConstants.Pipes.FROM_MANHOLE_ID, manholes[i].Id);
                        pipeElement.SetRowValue(buffer, StructureConstants.Pipes.TO_MANHOLE_ID, manholes[i + 1].Id);
                        if (fromLevel.HasValue)
                        {
                            pipeElement.SetRowValue(buffer, StructureConstants.Pipes.FROM_LEVEL, fromLevel.Value);
                        }
                        if (toLevel.HasValue)
                        {
                            pipeElement.SetRowValue(buffer, StructureConstants.Pipes.TO_LEVEL, toLevel.Value);
                        }
                        pipeElement.SetRowValue(buffer, StructureConstants.Pipes.TYPE, pipeParameters.Type);
                        CreatePipe(buffer, pipeElement, pipeParameters);

                        Structure.ObjectGroupFactory.DatasetRowsUpdater.OnCreatingFeature(buffer, pipeClass);
                        int pipeOid = cursor.InsertFeature(buffer);
                        pipeElement.FogObjectGroup.DisposeObject(pipeOid);
                    }
                }

                editOperation.StopEditing(Resources.UNDO_REDO_CREATE_PIPE_NETWORK);
                OnPipesCreated(pipeIds, pipeParameters);
            }
            catch (Exception ex)
            {
                editOperation?.AbortEditing();
                throw new FogPipeNetworkConstructionException(ex.Message, ex);
            }
        }

        private static double? GetLevel(FogConstructedManhole manhole)
        {
            if (manhole.Levels == null || !manhole.Levels.Level.HasValue || double.IsNaN(manhole.Levels.Level.Value))
            {
                return null;
            }
            return manhole.Levels.Level.Value;
        }
    }
}
