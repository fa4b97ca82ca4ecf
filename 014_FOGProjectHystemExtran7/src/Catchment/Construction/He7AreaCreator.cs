/*
 * Creates runoff source areas as new features. Create takes a geometry and construction
 * parameters, inserts one feature row, densifies boundaries around it and writes any connection
 * assignments carried by the parameters. InsertNewCatchmentRow fills a feature buffer in a fixed
 * order (site defaults, values copied from a parent area, custom values, shape, ID), so later
 * writes win. It then reads runoff state back from that same buffer before inserting it. The
 * static default-parameter helpers take the structure and buffer directly and need no instance
 * state. The catchment engine reached through the base class must be a He7CatchmentEngine.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.Catchment.Construction;
using FOG.Project.Structure;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.DefaultRunoffParameters;

namespace FOG.Project.HystemExtran7.Catchment.Construction
{
    internal sealed class He7AreaCreator : FogSourceAreaCreator
    {
        /// <summary>
        /// Key that TryGetConnections looks up in a simple parameters dictionary; its value counts
        /// only when it is a connection table row collection.
        /// </summary>
        private const string CONNECTION_TABLE_PARAMETER_KEY = "ConnectionTableParameterKey";

        /// <summary>
        /// Creates a new catchment of the selected area type with specified <see cref="IGeometry"/>.
        /// </summary>
        /// <param name="geometry"><para><see cref="IGeometry"/> which defines the boundaries</para> of the new catchment.</param>
        /// <param name="parameters">
        /// <para><see cref="IFogAreaConstructionParameters"/> of newly created area.</para>
        /// </param>
        public override int CreateCatchment (IGeometry geometry, IFogAreaConstructionParameters parameters)
        {
            // Uses whatever area type is currently selected in the structure; the other overload
            // takes the area type explicitly.
            IFogRunoffSourceAreaType runoffAreaType = Structure.RunoffAreaTypes.SelectedItem;

            return Create (runoffAreaType, geometry, parameters);
        }

        public override int CreateCatchment (IGeometry geometry, IFogRunoffSourceAreaType areaType, IFogAreaConstructionParameters parameters)
        {
            return Create (areaType, geometry, parameters);
        }

        private He7CatchmentEngine CatchmentEngine
        {
            get
            {
                // Direct cast: if the base engine is of any other type, this throws
                // InvalidCastException on first use.
                return (He7CatchmentEngine)base.CatchmentEngine;
            }
        }

        /// <summary>
        /// The densifier runs after the insert because it needs the new OID. A failure at any step,
        /// including densifying or writing assignments, is rethrown as FogCatchmentException with
        /// the original as inner exception, so callers see one exception type.
        /// </summary>
        public int Create (IFogRunoffSourceAreaType areaType, IGeometry geometry, IFogAreaConstructionParameters parameters)
        {
            try
            {
                InitDatabaseMembers();
                IHe7ConstructedAreaRunoffSource newArea = InsertNewCatchmentRow (areaType, geometry, parameters);
                CatchmentShapeDensifier.AddExtraPointsToBoundaryCatchments (newArea.AreaType, newArea.Geometry, newArea.Oid);

                TryApplyConnectionTableRows (newArea, parameters);

                return newArea.Oid;
            }
            catch (Exception exc)
            {
                throw new FogCatchmentException (FOG.Common.Properties.Resources.CANT_CREATE_CATCHMENT, exc);
            }
        }

        /// <summary>
        /// True only when the dictionary is non-null, contains the connection table key and holds a
        /// row collection under it; the collection found is discarded.
        /// </summary>
        public bool HasConnectionsToApply (ISimpleParametersDictionary parameters)
        {
            IFogConnectionTableRowCollection connections;
            return TryGetConnections (parameters, out connections);
        }

        /// <summary>
        /// Reads the connections from the parameters' Connections property rather than from the
        /// dictionary key checked by HasConnectionsToApply. With null Connections nothing is
        /// written and false is returned.
        /// </summary>
        public bool TryApplyConnectionTableRows (IHe7ConstructedAreaRunoffSource newArea, IFogAreaConstructionParameters parameters)
        {
            if (parameters.Connections != null)
            {
                CatchmentEngine.WriteAssignment (newArea, parameters.Connections);

                return true;
            }

            return false;
        }

        private bool TryGetConnections (ISimpleParametersDictionary parameters, out IFogConnectionTableRowCollection connections)
        {
            connections = null;
            object rawConnections;
            if (parameters != null && parameters.TryGetValue (CONNECTION_TABLE_PARAMETER_KEY, out rawConnections))
            {
                connections = rawConnections as IFogConnectionTableRowCollection;
                if (connections != null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Appends a new row to the area dataset with <see cref="IGeometry" /> specified;
        /// generates ID for the new row if necessary, assigns it the geometry, and applies default parameters.
        /// </summary>
        /// <param name="areaType">Area type of the new row.</param>
        /// <param name="geometry"><see cref="IGeometry" /> of the new row.</param>
        /// <param name="parameters"><see cref="IFogAreaConstructionParameters"/> to use when creating the new area.</param>
        /// <returns>Definition of the inserted area.</returns>
        public IHe7ConstructedAreaRunoffSource InsertNewCatchmentRow (IFogRunoffSourceAreaType areaType, IGeometry geometry, IFogAreaConstructionParameters parameters)
        {
            // A null dataset marks an element that is not a runoff source;
            // ReadFinalStateOfNewSourceProperties then treats the area as having no runoff.
            IHe7AssignableDataset runoffDataset = CatchmentEngine.CatchmentModel.IsRunoffSource (areaType.Element) ?
                CatchmentEngine.CatchmentModel.CreateRunoffSourceDataset (areaType.Element) :
                null;

            IHe7ConstructedAreaRunoffSource newSource = CreateNewSourceDefinition (areaType, geometry);

            // IDs are assigned only when the ID field is editable; otherwise AreaId stays unset
            // and no ID is written to the buffer. An explicit custom ID takes precedence, cast to
            // string. A null or empty one falls back to a new unique ID from the element; for
            // example, a custom value of "" leads to GetNewUniqueId.
            if (areaType.Element.Fields.IDField.ESRIField.Editable)
            {
                if ((parameters.CustomValues != null) && !parameters.CustomValues.IsUndefined (areaType.Element.Fields.IDField.ESRIIndex))
                {
                    newSource.AreaId = (string)parameters.CustomValues[areaType.Element.Fields.IDField.ESRIIndex];
                }

                if (String.IsNullOrEmpty (newSource.AreaId))
                {
                    newSource.AreaId = areaType.Element.GetNewUniqueId();
                }
            }

            // Simplify and Project act on the passed geometry object itself, so the caller's
            // geometry is altered before the buffer receives its copy.
            GeometryUtils.Simplify (geometry, true);
            // проекция геометрии к системе координат класса объектов
            GeometryUtils.Project (geometry, areaType.Element.ESRISpatialReference);

            using (FOGCursor cursor = FOGCursor.MakeInsertCursor (areaType.Element.ESRIFeatureClass))
            {
                IFeatureBuffer featureBuffer = FOG.Common.GdbUtils.CreateFeatureBuffer (areaType.Element.ESRIFeatureClass);

                InitializeNewAreaRowBuffer (featureBuffer, newSource, parameters);

                // Runs after every buffer write but before the insert, so NoRunoff, SewerType and
                // Assignment reflect the final field values, defaults and custom overrides
                // included.
                ReadFinalStateOfNewSourceProperties (newSource, runoffDataset, featureBuffer);

                // The OID is known only after insertion; the buffer is released while the cursor
                // is still open.
                newSource.Oid = cursor.InsertFeature (featureBuffer);

                CommonUtils.ReleaseComObject (featureBuffer);
            }

            return newSource;
        }

        /// <summary>
        /// Write order decides precedence. Defaults come first, then values inherited from a parent
        /// area, then custom values, so a custom value overrides both. The shape and the ID are
        /// written last and so override anything custom values put in those fields.
        /// </summary>
        private void InitializeNewAreaRowBuffer (IFeatureBuffer featureBuffer, IHe7ConstructedAreaRunoffSource sourceDefinition, IFogAreaConstructionParameters parameters)
        {
            SetDefaultRunoffParameters (Structure, featureBuffer, sourceDefinition.AreaType);

            CopyNonStandardFieldValuesToCatchmentIfParentAreaExists (featureBuffer, parameters);

            if (parameters.CustomValues != null)
            {
                parameters.CustomValues.ToRowBuffer (featureBuffer);
            }

            // A copy goes into the buffer, so the buffer does not share the geometry object held
            // by the source definition.
            featureBuffer.Shape = sourceDefinition.Geometry.CreateCopy();

            IFogElement element = sourceDefinition.AreaType.Element;
            if (sourceDefinition.AreaId != null)
            {
                element.SetRowValue (featureBuffer, element.Fields.IDFieldName, sourceDefinition.AreaId);
            }
        }

        /// <summary>
        /// Both arguments are checked before use, and non-site area types leave the buffer
        /// unchanged. The default parameters dataset is created and loaded anew on every call.
        /// </summary>
        private static void SetRunoffParameterSetToDefault (IFogStructure structure, IFeatureBuffer featureBuffer, IFogRunoffSourceAreaType areaType)
        {
            if (featureBuffer == null)
            {
                throw new ArgumentNullException ("featureBuffer");
            }
            if (areaType == null)
            {
                throw new ArgumentNullException ("areaType");
            }

            if (!areaType.IsSite)
            {
                return;
            }

            var parametersDataset = new He7DefaultRunoffParametersDataset (structure);
            parametersDataset.LoadData();

            string parameterSetId = GetDefaultRunoffParameters (parametersDataset, areaType.Element, featureBuffer);
            areaType.Element.SetRowValue (featureBuffer, "ParameterSetId", parameterSetId);
        }

        /// <summary>
        /// Only site area types get defaults: the parameter set ID chosen by element name, plus
        /// fixed StoragesCount 3, StorageCoefficient 0 and RunoffConcentration 1, the last written
        /// as a short.
        /// </summary>
        public static void SetDefaultRunoffParameters (IFogStructure structure, IFeatureBuffer featureBuffer, IFogRunoffSourceAreaType areaType)
        {
            if (!areaType.IsSite)
            {
                return;
            }

            SetRunoffParameterSetToDefault (structure, featureBuffer, areaType);

            areaType.Element.SetRowValue (featureBuffer, "StoragesCount", 3);
            areaType.Element.SetRowValue (featureBuffer, "StorageCoefficient", 0);
            areaType.Element.SetRowValue (featureBuffer, "RunoffConcentration", (short)1);
        }

        /// <summary>
        /// Only the first row of the dataset is used. An empty dataset, or an element whose
        /// internal name is none of the five handled names, gives null. For example, element
        /// "Green" with rows present returns the first row's GreenParameterSetId.
        /// </summary>
        public static string GetDefaultRunoffParameters (
            IFogUniqueIdRowProviderDataset<IHe7DefaultRunoffParameters> defaultParametersDataset,
            IFogElement areaElement,
            IFeatureBuffer featureBuffer = null)
        {
            if (defaultParametersDataset.Items.Count == 0)
            {
                return null;
            }

            IHe7DefaultRunoffParameters parameters = defaultParametersDataset.Items[0];
            if (areaElement.InternalName == "Building")
            {
                return parameters.BuildingParameterSetId;
            }
            else if (areaElement.InternalName == "Road")
            {
                return parameters.RoadParameterSetId;
            }
            else if (areaElement.InternalName == "Green")
            {
                return parameters.GreenParameterSetId;
            }
            else if (areaElement.InternalName == "Water")
            {
                return parameters.WaterParameterSetId;
            }
            else if (areaElement.InternalName == "VirtualArea")
            {
                return parameters.VirtualParameterSetId;
            }
            else
            {
                return null;
            }
        }

        private IHe7ConstructedAreaRunoffSource CreateNewSourceDefinition (IFogRunoffSourceAreaType areaType, IGeometry geometry)
        {
            return new He7ConstructedAreaRunoffSource
            {
                AreaType = areaType,
                Geometry = geometry,
            };
        }

        /// <summary>
        /// Without a runoff dataset the area is marked as no runoff with a combined sewer type, and
        /// its Assignment is left as it was. Otherwise all three values are read from the buffer
        /// through the dataset.
        /// </summary>
        private void ReadFinalStateOfNewSourceProperties (
            IHe7ConstructedAreaRunoffSource newSource, IHe7AssignableDataset runoffDataset, IFeatureBuffer featureBuffer)
        {
            newSource.NoRunoff = runoffDataset == null ? true : !runoffDataset.IsCalculationAllowed (featureBuffer);
            newSource.SewerType = runoffDataset != null ? runoffDataset.GetAllowedConnectionsDiapason (featureBuffer) : HeSewerType.Combined;

            if (runoffDataset != null)
            {
                newSource.Assignment = runoffDataset.ReadAssignment (featureBuffer);
            }
        }
    }
}
