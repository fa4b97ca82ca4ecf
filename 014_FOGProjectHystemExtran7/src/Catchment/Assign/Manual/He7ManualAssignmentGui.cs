using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Manual;
using FOG.Project.Catchment.Assignment.Manual.Model;
using FOG.Project.Catchment.Assignment.Manual.Ui;
using FOG.Project.HystemExtran7.Catchment.Assign.Manual.Strategies;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual
{
    /// <summary>
    /// Manual assignment dialog for this model, wiring in the He7 configuration, assigner, domain
    /// and selection handling.
    /// </summary>
    internal class He7ManualAssignmentGui : FogManualSourceAreaAssignmentGui
    {
        public He7ManualAssignmentGui(IBelnoTra extension) : base(extension)
        {
            AssignmentSourceConstructor = new HeManualAssignmentComponentConstructor();
        }

        protected override void CustomInitialize()
        {
            AssignmentConfiguration = new He7ManualAssignmentConfiguration(){Structure = Structure};
            ManualAssigner = new He7ManualAssigner(){Structure = Structure};
        }


        protected override IFogRunoffSourceAssignmentDomain CreateNewAssignmentDomain()
        {
            return new He7RunoffSourceAssignmentDomain(Structure);
        }



        protected override TargetComponentSelectionInterpreter CreateTargetSelectionInterpreter()
        {
            return new He7TargetComponentSelectionInterpreter(m_dialogStrategy)
                       {
                           Structure = Structure,
                           AssignmentSourceConstructor = AssignmentSourceConstructor,
                           AssignmentsDomain = AssignmentsDomain
                       };
        }

        /// <summary>
        /// Connection points are redrawn in the geography phase before the base refresh.
        /// </summary>
        protected override void DoCustomRefresh()
        {
            Structure[StructureConstants.ConnectionPoints.ELEMENT_NAME].Refresh(esriViewDrawPhase.esriViewGeography);
            base.DoCustomRefresh();
        }

        private class He7TargetComponentSelectionInterpreter : TargetComponentSelectionInterpreter
        {
            public He7TargetComponentSelectionInterpreter(ResilientManualAssignmentDialogStrategy dialogStrategy) : base(dialogStrategy)
            {
            }

            /// <summary>
            /// Adds every feature in the map selection, for each target class of the current
            /// strategy, to the last assignment source. AssignmentSources must not be empty, or
            /// Last throws.
            /// </summary>
            public override void AddSelectionAsNewAssignmentTarget(IGeometry selection)
            {
                IFogManualAssignmentStrategy assignmentStrategy = CurrentAssignmentStrategy;
                IManualAssignmentSource source = AssignmentSources.Last();
                foreach (IFogAssignTargetClass targetClass in assignmentStrategy.Targets)
                {
                    IFogManualAssignmentNames selectedTargetNames = targetClass.GetFeatureData(selection, CursorOptions.All);
                    TryAddSelectedTargetNamesToAssignment(source, targetClass, selectedTargetNames);
                }
            }

            private void TryAddSelectedTargetNamesToAssignment(IManualAssignmentSource assignmentSource,
                                                               IFogAssignTargetClass assignmentTargetClass,
                                                               IFogManualAssignmentNames selectedTargetNames)
            {
                // An empty name set shows a message only when names were dropped for being empty.
                if ( selectedTargetNames.Any() ) 
                {
                    foreach (ISimplifiedRowName targetName in selectedTargetNames)
                    {
                        IFogManualAssignmentNewTarget assignment = new FogManualAssignmentNewTarget() 
                        {
                            TargetClass = assignmentTargetClass, TargetName = targetName 
                        };
                        // does this target exist already?
                        if (!assignmentSource.AssignmentTargets.Contains(assignmentTargetClass.Element, targetName.Id))
                        {
                            // A forbidden target is skipped silently unless it is a connection
                            // point; a forbidden connection point shows a message and stops
                            // processing every remaining selected name.
                            if (((IHe7ManualAssignmentStrategy) CurrentAssignmentStrategy).IsFeatureAssignmentForbidden(assignmentSource, assignment, AssignmentsDomain))
                            {
                                if (!(assignmentTargetClass.Element.InternalName == StructureConstants.ConnectionPoints.ELEMENT_NAME)) continue;
                                CommonUtils.ShowInfoMessage(Hwnd, AreaCannotBeAssignedMessage);
                                return;
                            }
                            IManualAssignmentTarget assignmentTarget = ((HeManualAssignmentComponentConstructor) AssignmentSourceConstructor).CreateNewTargetAssignment(assignmentSource, assignment);
                            // Links picked by hand are always locked, overriding the unlocked
                            // value set by CreateNewAssignmentToInsert.
                            assignmentTarget.Assignment.IsLocked = true; 
                            assignmentSource.AssignmentTargets.Add(assignmentTarget);

                            // The target is added to the source first, then registered in the
                            // domain so it is stored with the other assignments.
                            AssignmentsDomain.AddNewAssignment(assignmentTarget.Assignment);
                        }
                        
                    }
                }
                else if (selectedTargetNames.WereEmptyNamesFoundAndIgnored)
                {
                    CommonUtils.ShowInfoMessage(Hwnd, Resources.CANT_ASSIGN_BECAUSE_OF_EMPTY_NAME);
                }

            }

            private string AreaCannotBeAssignedMessage
            {
                get { return Resources.MANUAL_ASSIGNMENT_AREA_CANNOT_BE_ASSIGNED; }
            }
        }
    }

}
