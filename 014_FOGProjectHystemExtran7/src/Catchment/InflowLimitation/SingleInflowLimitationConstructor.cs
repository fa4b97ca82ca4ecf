/*
 * Builds one discharge-limitation stormwater treatment for one catchment. It checks Structure and
 * Parameters, then builds a context that supplies the treatment name, construction point and pipe
 * id. It creates a StormwaterTreatment feature with the computed flow limit, builds its connection
 * lines, and writes the new treatment id into the catchment row. ConstructLimitation does all of
 * this inside one workspace edit operation, which is aborted and the exception rethrown on any
 * failure. ValidateConstructionConsequences runs the same checks and context creation and then
 * validates the context, without editing. Structure and Parameters must be set before either
 * public call.
 */
namespace FOG.Project.HystemExtran7.Catchment.InflowLimitation
{
    using Evdania.Extran.Data.DataObjects;
    using FOG.Common;
    using FOG.Common.ArcGisSystem;
    using FOG.Project.Network.Construction;
    using FOG.Interfaces;
    using FOG.Project.HystemExtran7.ConnectionLines;
    using FOG.Project.HystemExtran7.Catchment.Connection;
    using FOG.Project.HystemExtran7.Properties;

    internal class SingleInflowLimitationConstructor
    {
        /// <summary>
        /// Replaced on every call to PrepareConstructionParameters; the construction helpers read
        /// their name, point and pipe id from it.
        /// </summary>
        private InflowLimitationConstructorContext m_constructorContext;

        public IFogStructure Structure { get; set; }
        public SingleInflowLimitationConstructorParameters Parameters { get; set; }

        private void PrepareConstructionParameters()
        {
            m_constructorContext = CreateConstructionContext();
        }

        private void ValidateInputParameters()
        {
            if (Structure == null)
            {
                throw new System.InvalidOperationException("Structure is not specified");
            }

            if (Parameters == null)
            {
                throw new System.InvalidOperationException("Parameters is not specified");
            }

            // Parameters.Validate runs after the null check on Parameters, since it is an instance
            // call.
            Parameters.Validate();

            // An area-specific limit is converted using the catchment's area, so such limits need
            // a non-empty catchment geometry.
            if (Parameters.IsConstantAreaSpecificLimitation || Parameters.IsIndividualAreaSpecificLimitation)
            {
                if (GeometryUtils.IsNullOrEmpty(Parameters.Catchment.Geometry))
                {
                    throw new System.InvalidOperationException("Area shape of geometry is not specified");
                }
            }
        }

        private InflowLimitationConstructorContext CreateConstructionContext()
        {
            var result = new InflowLimitationConstructorContext();
            result.Initialize(Structure, Parameters);
            return result;
        }

        public void ValidateConstructionConsequences()
        {
            ValidateInputParameters();
            PrepareConstructionParameters();

            if (m_constructorContext == null)
            {
                throw new System.InvalidOperationException("Construction context is null");
            }

            m_constructorContext.Validate();
        }

        public void ConstructLimitation()
        {
            ValidateInputParameters();
            ConstructLimitationWithingOperation();
        }

        /// <summary>
        /// Any exception, including the null-context check, aborts the edit operation and is
        /// rethrown. StopEditing is reached only after both the treatment and the catchment update
        /// succeed.
        /// </summary>
        private void ConstructLimitationWithingOperation()
        {
            var editingOperation = FogWorkspaceEditingOperation.Create(Structure.Workspace);

            try
            {
                editingOperation.StartEditing();
                PrepareConstructionParameters();

                if (m_constructorContext == null)
                {
                    throw new System.InvalidOperationException("Construction context is null");
                }

                DoConstructLimitation();
                editingOperation.StopEditing(Resources.INFLOW_LIMITATION_CONSTRUCTION);
            }
            catch (System.Exception)
            {
                editingOperation.AbortEditing();
                throw;
            }
        }

        /// <summary>
        /// The treatment is created first because its id is what gets written into the catchment.
        /// </summary>
        private void DoConstructLimitation()
        {
            var stormwaterTreatment = CreateStormwaterTreatment();
            ReassignCatchment(stormwaterTreatment);
        }

        private StormwaterTreatmentConstructionParameters CreateStormwaterTreatment()
        {
            double rainFlowLimitation = GetRainFlowLimitationAbsolute();
            var construction = new StormwaterTreatmentConstructionParameters { Id = m_constructorContext.StormwaterTreatmentName,
                                                                               Location = m_constructorContext.ConstructionPoint,
                                                                               RainFlowLimitation = rainFlowLimitation,
                                                                               Pipe = m_constructorContext.PipeId };
            var constructor = new FogPredefinedNetworkItemConstructor<StormwaterTreatmentConstructionParameters>("StormwaterTreatment")
            {
                Structure = Structure
            };
            var parameterSet = new PredefinedNetworkItemParameterSet<StormwaterTreatmentConstructionParameters>
            {
                Parameters = new[] { construction },
                OrdinaryParametersMapper = (buffer, element, parameter) =>
                {
                    ((ESRI.ArcGIS.Geodatabase.IFeatureBuffer)buffer).Shape = GeometryUtils.CreateCopy(parameter.Location);

                    element.SetRowValue(buffer, "StormwaterTreatmentID", parameter.Id);
                    element.SetRowValue(buffer, "Type", (int)StormwaterTreatmentType.DischargeLimitation);
                    element.SetRowValue(buffer, "MinThrottleFlowRate", parameter.RainFlowLimitation);
                    element.SetRowValue(buffer, "InletID", parameter.Pipe);
                }
            };

            constructor.CreateNew(parameterSet);

            // Connection lines are built only for the new treatment's id. UseSelectedItemsOnly is
            // false, so the current selection does not limit them.
            var bUilder = new He7ConnectionLineBuilder(Structure);

            var items = new HeItemsForConnectionLineVisualization(((IFogDbContext<IFogElement>)Structure)["StormwaterTreatment"])
            {
                Ids = new string[] { m_constructorContext.StormwaterTreatmentName },
                UseSelectedItemsOnly = false
            };

            bUilder.BuildForAreas(items);
            return construction;
        }

        /// <summary>
        /// An absolute limit is used as given. Any other type is converted from the area-specific
        /// value. A null result becomes 0 in both cases.
        /// </summary>
        internal double GetRainFlowLimitationAbsolute()
        {
            double sitedAreaAreaHa;

            if (Parameters.RainFlowLimitation.InflowLimitationConstructorType ==
                InflowLimitationConstructorValues.EInflowLimitationConstructorType.Absolute)
            {
                sitedAreaAreaHa = Parameters.RainFlowLimitation.FlowLimitationValue ?? 0;
            }
            else
            {
                var area = GetFlowLimitationAbsoluteFromAreaSpecific(Parameters.RainFlowLimitation.FlowLimitationValue,
                    Parameters.Catchment.Geometry, Parameters.SealingDegree);
                sitedAreaAreaHa = area ?? 0;
            }

            return sitedAreaAreaHa;
        }

        /// <summary>
        /// Treats the shape's area as square metres and converts it to hectares. Example: 25,000 m²
        /// is 2.5 ha; with sealing degree 40 the factor is 0.4, and a limit of 10 gives 10 × 0.4 ×
        /// 2.5 = 10. A null sealing degree uses factor 1, and a null limit makes the result null.
        /// </summary>
        internal static double? GetFlowLimitationAbsoluteFromAreaSpecific(double? areaSpecificRainFlowLimit, 
            ESRI.ArcGIS.Geometry.IGeometry shape, double? sealingDegree)
        {
            double shapeAreaHa = ((ESRI.ArcGIS.Geometry.IArea)shape).Area / (100 * 100);
            double sealingDegreeAbsolute = sealingDegree != null ? sealingDegree.Value / 100 : 1;

            return areaSpecificRainFlowLimit * sealingDegreeAbsolute * shapeAreaHa;
        }

        /// <summary>
        /// Only the first row whose ID field equals CatchmentId is updated. If no row matches,
        /// nothing changes and no error is raised.
        /// </summary>
        private void ReassignCatchment(StormwaterTreatmentConstructionParameters stormwaterTreatment)
        {
            var siteAreas = ((IFogDbContext<IFogElement>)Structure)["Catchment"];

            var expression = FogQueryConstructor.FieldEquals(siteAreas, siteAreas.Fields.IDFieldName,
                Parameters.CatchmentId);

            var filter = GdbUtils.CreateQueryFilter(string.Empty, expression);
            using (var updateCursor = FOGCursor.MakeUpdateCursor(siteAreas.ESRIFeatureClass, filter))
            {
                if (updateCursor.GetNext())
                {
                    siteAreas.SetRowValue(updateCursor.CurrentRow, "StormwaterTreatmentID", stormwaterTreatment.Id);
                    updateCursor.UpdateCurrent();
                }
            }
        }

        private class StormwaterTreatmentConstructionParameters
        {
            public string Id { get; set; }
            public ESRI.ArcGIS.Geometry.IPoint Location { get; set; }
            public double RainFlowLimitation { get; set; }
            public string Pipe { get; set; }
        }
    }
    /// <summary>
    /// CatchmentId reads Catchment.AreaId, so it fails on a null Catchment. Validate therefore
    /// checks Catchment before CatchmentId.
    /// </summary>
    internal class SingleInflowLimitationConstructorParameters : InflowLimitationConstructorValues
    {
        public IFogStructure Structure { get; set; }
        public IHe7ConstructedAreaRunoffSource Catchment { get; set; }
        public string CatchmentId
        {
            get { return Catchment.AreaId; }
        }

        public void Validate()
        {
            if (Catchment == null)
            {
                throw new System.InvalidOperationException("Catchment is not specified");
            }

            if (CatchmentId == null)
            {
                throw new System.InvalidOperationException("CatchmentId is not specified");
            }
        }
    }
}
