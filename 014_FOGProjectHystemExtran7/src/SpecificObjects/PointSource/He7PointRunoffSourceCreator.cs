/*
 * Inserts one point runoff source feature at a given point inside its own workspace edit operation
 * and returns the new object id. Create checks the arguments, starts editing and asks the
 * catchment model for the runoff source dataset of the PointSource element. InsertNewConsumerRow
 * then writes the row with default values, overlays any custom values and notifies the dataset
 * rows updater. Any exception aborts the edit and is rethrown wrapped in a FogCatchmentException.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Structure;
using FOG.Project.HystemExtran7.Catchment.Construction;

namespace FOG.Project.HystemExtran7.SpecificObjects.PointSource
{
    /// <summary>
    /// Creates point runoff sources.
    /// </summary>
    internal class He7PointRunoffSourceCreator
    {
        /// <summary>
        /// Must be set before Create. Structure is read through it on every call.
        /// </summary>
        public IFogProject Project { get; set; }
        private IFogStructure Structure => Project.Structure;

        /// <summary>
        /// Creates consumer.
        /// </summary>
        /// <param name="geometry">Consumer geometry, must be a point.</param>
        /// <param name="parameters">Additional parameters (optional).</param>
        /// <returns>OID of the created consumer.</returns>
        /// <remarks>
        /// Must be called in the dispatcher thread.
        /// </remarks>
        public int Create(IGeometry geometry, PointSourceConstructionParameters parameters)
        {
            // A missing parameter object means defaults: no custom values and a generated ID.
            if (parameters == null)
            {
                parameters = new PointSourceConstructionParameters();
            }
            var helper = FogWorkspaceEditingOperation.Create(Structure.Workspace);
            try
            {
                // These checks sit inside the try, so invalid geometry also reaches the catch. It
                // is then reported as a FogCatchmentException with the argument exception as its
                // inner error.
                if (geometry == null)
                {
                    throw new ArgumentNullException(nameof(geometry));
                }
                if (geometry is IPoint == false)
                {
                    throw new ArgumentOutOfRangeException(nameof(geometry));
                }

                helper.StartEditing();
                
                IFogElement consumerElement = Structure["PointSource"];
                // Ensure there is an assignment element:
                var assignDataset = (IHe7RunoffSourceAssignmentDataset)((IHe7CatchmentModel)Structure.Catchment.CatchmentModel)
                    .CreateRunoffSourceDataset(consumerElement);


                NewPointRunoffSource pointSource = InsertNewConsumerRow(
                                                                         consumerElement,
                                                                         geometry,
                                                                         parameters);

                // The OID is returned only after the commit succeeds.
                helper.StopEditing(Resources.CREATE_POINT_SOURCE_OPERATION);
                return pointSource.Oid;
            }
            catch (Exception error)
            {
                helper.AbortEditing();
                throw new FogCatchmentException("Can't create consumer", error);
            }
        }

        private NewPointRunoffSource InsertNewConsumerRow(
            IFogElement element, IGeometry geometry, PointSourceConstructionParameters parameters)
        {
            var ret = new NewPointRunoffSource();

            // An ID supplied in the custom values at the ID field's index is used. If it is
            // missing or empty, a newly generated unique ID is used instead.
            if (parameters.CustomValues != null
             && (parameters.CustomValues.IsUndefined(element.Fields.IDField.ESRIIndex) == false))
            {
                ret.Id = (string)parameters.CustomValues[element.Fields.IDField.ESRIIndex];
            }
            if (string.IsNullOrEmpty(ret.Id))
            {
                ret.Id = element.GetNewUniqueId();
            }

            GeometryUtils.Project(geometry, element.ESRISpatialReference);
            // This cast cannot fail here, because Create passes on only geometries that are
            // IPoint.
            ret.Shape = (IPoint)geometry;
            
            using (var insertCursor = FOGCursor.MakeInsertCursor(element.ESRIFeatureClass))
            {
                IFeatureBuffer consumerFeature = GdbUtils.CreateFeatureBuffer(element.ESRIFeatureClass);
                consumerFeature.Shape = GeometryUtils.CreateCopy(geometry);
                element.SetRowValue(consumerFeature, element.Fields.IDField.InternalName, ret.Id);
                // These are default field values. Custom values are applied afterwards and can
                // overwrite any of them, including the ID written just above.
                element.SetRowValue(consumerFeature, "Source", (short)2);
                element.SetRowValue(consumerFeature, "Factor", 1.0);
                element.SetRowValue(consumerFeature, "AccountingPeriod", 365);
                element.SetRowValue(consumerFeature, "Deduction", 0);

                if (parameters.CustomValues != null)
                {
                    // Apply custom values:
                    parameters.CustomValues.ToRowBuffer(consumerFeature);
                }

                // The OID from the insert replaces the -1 default and is what Create returns. The
                // rows updater is told about the new row only after the insert.
                ret.Oid = insertCursor.InsertFeature(consumerFeature);
                Structure.ObjectGroupFactory.DatasetRowsUpdater.OnCreatingRow(consumerFeature, element.ESRITable);
            }
            return ret;
        }
    }
}
