/*
 * Creates a virtual area as a small circular polygon around a given point, inside one workspace
 * edit operation, and can open its editor afterwards. Create validates the point, starts editing,
 * calls InsertNewVirualArea, commits, and optionally shows the VirtualArea editor for the new OID.
 * InsertNewVirualArea looks up the element's default runoff parameter set, chooses an ID, and
 * writes a circle of MIN_AREA_SIZE with a matching ModelArea. Validation errors are rethrown with
 * their message only, and other errors are wrapped; in both cases the edit is aborted first.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Catchment.Construction;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.DefaultRunoffParameters;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.SpecificObjects.VirtualArea
{
    internal class He7VirtualAreaCreator
    {
        /// <summary>
        /// Used both as the circle's area and as the stored ModelArea, so the geometry and the
        /// model value agree for a new area.
        /// </summary>
        private const double MIN_AREA_SIZE = 1;

        /// <summary>
        /// Gets <see cref="IFogProject"/> instance the virtual area creation is performed for.
        /// </summary>
        private IFogProject Project { get; set; }

        /// <summary>
        /// Gets <see cref="IFogStructure"/> instance the virtual area creation is performed for.
        /// </summary>
        private IFogStructure Structure => Project.Structure;

        /// <summary>
        /// Initializes a new instance of the <see cref="He7VirtualAreaCreator"/> class.
        /// </summary>
        /// <param name="project"><see cref="IFogProject"/> instance the virtual area is created for.</param>
        public He7VirtualAreaCreator(IFogProject project)
        {
            // Keeps the project, and the structure is read through it on every call.
            Project = project;
        }

        /// <summary>
        ///     Creates a virtual area.
        /// </summary>
        /// <param name="geometry">Geometry of the virtual area to create, must be a point.</param>
        /// <param name="parameters">Parameters to use for creation.</param>
        /// <param name="showDialog">Show dialog after the virtual area is created.</param>
        /// <returns>OID of the created virtual area.</returns>
        /// <remarks>Must be called in dispatcher thread.</remarks>
        public int Create(IGeometry geometry, VirtualAreaConstructionParameters parameters, bool showDialog)
        {
            if (parameters == null)
            {
                parameters = new VirtualAreaConstructionParameters();
            }
            var helper = FogWorkspaceEditingOperation.Create(Structure.Workspace);

            try
            {
                if (geometry == null)
                {
                    throw new ArgumentNullException(nameof(geometry));
                }
                // A geometry that is not a point is rejected inside the try, so it surfaces as a
                // wrapped FogCatchmentException after AbortEditing.
                if (geometry is IPoint == false)
                {
                    throw new ArgumentOutOfRangeException(nameof(geometry));
                }

                helper.StartEditing();

                IHe7ConstructedAreaRunoffSource virtualArea = InsertNewVirualArea(geometry, parameters);

                helper.StopEditing(Resources.CREATE_VIRTUAL_AREA_OPERATION);

                // The editor is opened only after the commit, so it shows a row that already
                // exists in the workspace.
                if (showDialog)
                {
                    Structure.Editors.Show(Structure.Project.OwnerHWnd, "VirtualArea", virtualArea.Oid);
                }


                return virtualArea.Oid;
            }
            catch (FogValidationException validationError)
            {
                // This catch comes before the general one, so a validation failure keeps its own
                // message without the generic text or inner exception.
                helper.AbortEditing();
                throw new FogCatchmentException(validationError.Message);
            }
            catch (Exception error)
            {
                helper.AbortEditing();
                throw new FogCatchmentException("Can't create virtual area", error);
            }
        }


        private IHe7ConstructedAreaRunoffSource InsertNewVirualArea(
            IGeometry geometry,
            VirtualAreaConstructionParameters parameters)
        {
            IFogElement virtualAreaElement = Structure["VirtualArea"];
            
            // The default parameter set is loaded from the defaults dataset and later written to
            // the new row's ParameterSetId.
            var dfltParamsDataset = new He7DefaultRunoffParametersDataset(Structure);
            dfltParamsDataset.LoadData();
            string defaultParameter = He7CatchmentEngine.GetDefaultRunoffParameters(dfltParamsDataset, virtualAreaElement);
            GeometryUtils.Project(geometry, virtualAreaElement.ESRISpatialReference);
            // Describes the new area as a storm-sewer site, not a catchment, on the VirtualArea
            // element. Only AreaId and Oid are filled in later, and the object is returned to
            // Create.
            IHe7ConstructedAreaRunoffSource convParams = new He7ConstructedAreaRunoffSource
                {
                    AreaType = new FogRunoffSourceAreaType
                        {
                            IsSite = true,
                            IsCatchment = false,
                            Element = virtualAreaElement
                        },
                    Geometry = geometry,
                    NoRunoff = false,
                    SewerType = HeSewerType.Storm,
                };
            // An ID supplied in the custom values at the ID field's index is used. If it is
            // missing or empty, a new unique ID is generated. Only this value is taken from the
            // custom values.
            if (
                parameters.CustomValues != null
                &&   !parameters.CustomValues.IsUndefined(virtualAreaElement.Fields.IDField.ESRIIndex)
            ) {
                convParams.AreaId = (string)parameters.CustomValues[virtualAreaElement.Fields.IDField.ESRIIndex];
            }

            if (string.IsNullOrEmpty(convParams.AreaId))
            {
                convParams.AreaId = virtualAreaElement.GetNewUniqueId();
            }
            
            using (FOGCursor insertCursor = FOGCursor.MakeInsertCursor(virtualAreaElement.ESRIFeatureClass))
            {
                IFeatureBuffer newFeatureBuffer = GdbUtils.CreateFeatureBuffer(virtualAreaElement.ESRIFeatureClass);
                // The stored shape is a circle of area MIN_AREA_SIZE centred on the given point,
                // not the point itself.
                newFeatureBuffer.Shape = (IGeometry) GeometryUtils.CreateCircleForArea(MIN_AREA_SIZE, (IPoint)geometry);
                virtualAreaElement.SetRowValue(newFeatureBuffer, virtualAreaElement.Fields.IDField.InternalName, convParams.AreaId);
                virtualAreaElement.SetRowValue(newFeatureBuffer, "ModelArea", MIN_AREA_SIZE);
                virtualAreaElement.SetRowValue(newFeatureBuffer, "ParameterSetId", defaultParameter);
                // This OID is what Create returns and what it passes to the editor.
                convParams.Oid = insertCursor.InsertFeature(newFeatureBuffer);
            }
            return convParams;
        }

    }
}
