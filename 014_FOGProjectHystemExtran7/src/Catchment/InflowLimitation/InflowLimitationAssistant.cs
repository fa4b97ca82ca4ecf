/*
 * Creates inflow limitations for the catchment features selected on the map. The public entry
 * point first checks the selection against the pipe table. It then asks the user for limitation
 * settings in a modal dialog and builds a runoff source definition for each selected catchment.
 * Those definitions, a per-catchment sealing degree map and one flow limitation setting go to an
 * InflowLimitationConstructor, which checks the consequences and builds the limitation while a
 * progress dialog is shown. The structure and the application context are fixed at construction
 * and shared by every step, and the map is refreshed only after construction returns.
 */
using System.Linq;
using System.Windows.Forms;

using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.ProgressBars;
using FOG.Interfaces;

using FOG.Project.GUI;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Catchment.Construction;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.Catchment.InflowLimitation
{
    public class InflowLimitationAssistant
    {
        readonly IFogStructure m_structure;

        readonly ApplicationContext m_appContext;

        public InflowLimitationAssistant(IFogStructure structure)
        {
            m_structure = structure;
            // The application context wraps the host application and supplies three things used
            // later: the window handle for the progress dialog, the parent window for warnings and
            // the map to refresh.
            m_appContext = new ApplicationContext(structure.Application);
        }

        public void CreateInflowLimitationsForSelectedCatchments()
        {
            // The catchment element is looked up by name through the structure's database context,
            // and the cast fails if the structure does not implement that interface.
            IFogElement catchmentElement = ((IFogDbContext<IFogElement>) m_structure)["Catchment"];

            // Validation runs under a wait cursor and before the dialog. A bad selection therefore
            // throws out of this method before the user is asked for any settings.
            using (new WaitCursorHelper().Start(false))
            {
                Validate(catchmentElement);
            }

            // Values that the chosen mode does not set keep these defaults. For example, absolute
            // mode leaves the individual flag false, so a constant sealing degree of 0 is still
            // passed on.
            bool isInflowLimitationAbsolute = false;
            double absoluteInflowLimitation = 0;
            bool useCatchmentSealingDegree = false;
            double constantSealingDegree = 0;
            double maxRunoffYield = 0;
            using (InflowLimitationAssistantDialog dialog = new InflowLimitationAssistantDialog())
            {
                // Cancelling the dialog ends the operation before any catchment is read for
                // construction.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                isInflowLimitationAbsolute = dialog.IsAbsolute;
                if (isInflowLimitationAbsolute)
                {
                    absoluteInflowLimitation = dialog.MaxRunoff;
                }
                else
                {
                    useCatchmentSealingDegree =
                        dialog.SealingDegreeMethod == ESealingDegreeMethod.Individual;
                    if (!useCatchmentSealingDegree)
                    {
                        // Constant takes the degree typed in the dialog, and any method other than
                        // Individual or Constant falls back to a full sealing degree of 100.0.
                        constantSealingDegree =
                            dialog.SealingDegreeMethod ==
                            ESealingDegreeMethod.Constant ? dialog.ConstantSealingDegree : 100.0;
                    }

                    maxRunoffYield = dialog.MaxRunoffYield;
                }
            }

            CreateInflowConnections(
                catchmentElement,
                isInflowLimitationAbsolute,
                absoluteInflowLimitation,
                useCatchmentSealingDegree,
                constantSealingDegree,
                maxRunoffYield);
        }

        private void Validate(IFogElement catchmentElement)
        {
            // An empty selection is rejected before any table is read.
            if (catchmentElement.SelectedFeatureCount < 1)
            {
                throw new FogValidationException(Properties.Resources.NO_CATCHMENTS_ARE_SELECTED);
            }

            // All non-empty pipe IDs of the whole pipe table are collected first, so each selected
            // catchment is checked with a set lookup rather than a query per feature. Repeated IDs
            // collapse into one entry.
            var pipeIds = new System.Collections.Generic.HashSet<string>();
            IFogElement pipeElement = ((IFogDbContext<IFogElement>) m_structure)["Pipe"];
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(pipeElement, null, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    var pipeId = pipeElement.GetRowValue<string>(row, "PipeID");
                    if (!string.IsNullOrEmpty(pipeId))
                    {
                        pipeIds.Add(pipeId);
                    }
                }
            }

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(
                       catchmentElement.ESRIFeatureLayer,
                       null,
                       true,
                       CursorOptions.Selected))
            {
                // Validation stops at the first selected catchment that has no storm inlet, or
                // whose inlet is not an existing pipe ID. The exception message names the inlet,
                // the layer and the catchment.
                foreach (IRow feature in cursor.Rows)
                {
                    var stormInletId =
                        catchmentElement.GetRowValue<string>(feature, "StormInletID");
                    if (string.IsNullOrEmpty(stormInletId))
                    {
                        throw new FogValidationException(
                            Properties.Resources.CATCHMENT_MUST_HAVE_STORM_CONNECTION);
                    }

                    var catchmentId =
                        catchmentElement.GetRowValue<string>(feature, "CatchmentID");
                    if (!pipeIds.Contains(stormInletId))
                    {
                        throw new FogValidationException(
                            string.Format(
                                Properties.Resources.PIPE_ASSIGNED_IN_AREA_DOES_NOT_EXIST_TEMPLATE,
                                stormInletId,
                                catchmentElement.DisplayName,
                                catchmentId));
                    }
                }
            }
        }

        private void CreateInflowConnections(
            IFogElement catchmentElement,
            bool absolute,
            double maxRunoff,
            bool useCatchmentSealingDegree,
            double constantSealingDegree,
            double maxRunoffYield)
        {
            // Both collections are filled in the same single pass over the selected features.
            var catchments = new System.Collections.Generic.List<IHe7ConstructedAreaRunoffSource>();
            var sealingDegrees = new System.Collections.Generic.Dictionary<string, double>();

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(
                       catchmentElement.ESRIFeatureLayer,
                       null,
                       true,
                       CursorOptions.Selected))
            {
                foreach (IFeature feature in cursor.Rows)
                {
                    IHe7ConstructedAreaRunoffSource catchment =
                        CreateAreaRunoffSourceDefinition(catchmentElement, feature);
                    // A null sealing degree is read as 0.
                    double currentSealingDegree = catchmentElement.GetNullableRowValue<double>(
                            feature,
                            "SealingDegree")
                        .GetValueOrDefault();
                    // Dictionary.Add throws on a repeated key. Two selected catchments with the
                    // same CatchmentID therefore stop the method before any progress dialog or
                    // constructor is created.
                    sealingDegrees.Add(catchment.AreaId, currentSealingDegree);
                    catchments.Add(CreateAreaRunoffSourceDefinition(catchmentElement, feature));
                }
            }

            var flowLimitation =
                new InflowLimitationConstructorValues.FlowLimitation();
            if (absolute)
            {
                flowLimitation.InflowLimitationConstructorType =
                    InflowLimitationConstructorValues.EInflowLimitationConstructorType.Absolute;
                // Absolute mode uses the dialog's maximum runoff as the limitation value. The
                // other modes use the maximum runoff yield with an area-specific type.
                flowLimitation.FlowLimitationValue =
                    FogValuesConverter.ToDouble(maxRunoff, 0d);
            }
            else
            {
                // The individual area-specific type is used when each catchment supplies its own
                // sealing degree, the constant one when one common degree applies to all.
                InflowLimitationConstructorValues.EInflowLimitationConstructorType
                    limitationType =
                        useCatchmentSealingDegree
                            ? InflowLimitationConstructorValues.EInflowLimitationConstructorType
                                .AreaSpecificIndiviudalSealingDegree
                            : InflowLimitationConstructorValues
                                .EInflowLimitationConstructorType.AreaSpecificConstantSealingDegree;
                flowLimitation.InflowLimitationConstructorType = limitationType;
                flowLimitation.FlowLimitationValue =
                    FogValuesConverter.ToDouble(maxRunoffYield, 0d);
            }

            // The single sealing degree stays null only in individual mode, leaving the
            // constructor the per-catchment map. Every other case, absolute mode included, sets
            // the constant value.
            double? sealingDegree = null;
            if (!useCatchmentSealingDegree)
            {
                sealingDegree = constantSealingDegree;
            }

            using (IFogProgressBar bar =
                   new ArcMapProgressDialogProgressBar(m_appContext.Application.hWnd))
            {
                var constructor = new InflowLimitationConstructor
                {
                    Structure = m_structure,
                    Parameters = new InflowLimitationConstructorParameters
                    {
                        Structure = m_structure,
                        Catchments = catchments.ToArray(),
                        SealingDegrees = sealingDegrees,
                        RainFlowLimitation = flowLimitation,
                        SealingDegree = sealingDegree
                    },
                    ProgressBar = bar
                };

                // Warnings the user may override are shown with OK and Cancel. Cancel returns
                // before construction, so the progress dialog is disposed and the map is not
                // refreshed. Exceptions of any other type propagate to the caller.
                try
                {
                    constructor.ValidateConstructionConsequences();
                }
                catch (FogValidationIgnorableException ex)
                {
                    if (CommonUtils.ShowMessage(
                            m_appContext.ApplicationWnd,
                            ex.Message,
                            string.Empty,
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Warning) !=
                        DialogResult.OK)
                    {
                        return;
                    }
                }

                constructor.ConstructLimitation();
            }

            m_appContext.DefaultMapContext.Refresh();
        }

        private IHe7ConstructedAreaRunoffSource CreateAreaRunoffSourceDefinition(
            IFogElement catchementElement,
            IFeature feature)
        {
            string areaName =
                catchementElement.GetRowValue<string>(
                    feature,
                    "CatchmentID");

            // Each source is a combined-sewer area assigned to the storm inlet that Validate found
            // in the pipe table. Its area type is the first registered runoff area type whose
            // element is Catchment, and First throws if there is none. NoRunoff is false when the
            // field is null.
            return new He7ConstructedAreaRunoffSource(areaName)
            {
                AreaType = m_structure.RunoffAreaTypes.SelectMany<IGrouping<string, IFogRunoffSourceAreaType>, IFogRunoffSourceAreaType>(
                        (IGrouping<string, IFogRunoffSourceAreaType> types) =>
                            types).First(
                        (IFogRunoffSourceAreaType type) =>
                            type.Element.InternalName == "Catchment"),
                Geometry = feature.ShapeCopy,
                Oid = feature.OID,
                SewerType = HeSewerType.Combined,
                NoRunoff = catchementElement.GetNullableRowValue<bool>(
                               feature,
                               "NoRunoff")
                           .GetValueOrDefault(),
                Assignment = new He7SingleRunoffAreaAssignment(areaName)
                {
                    InletId = catchementElement.GetRowValue<string>(
                        feature,
                        "StormInletID")
                }
            };
        }
    }
}
