/*
 * Base for automatic assignment workflows bound to a FOG structure and the application context.
 * Its nested Assigner runs one assignment. First the geometry validator checks the involved
 * elements, then a batch assigner built by a subclass does the work. After that, the results are
 * copied into the caller's report collector and newly created features are added to the map
 * selection. A progress dialog owned by the application window is shared between validation and
 * assignment, and a status bar progress bar goes to the assigner as an auxiliary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Common.Properties;

namespace FOG.Project.Catchment.Assignment.Automatic
{
    public abstract class FogAutomaticAssignmentWorkflow
    {
        protected FogAutomaticAssignmentWorkflow(IFogStructure structure, ApplicationContext context)
        {
            if (structure == null) throw new ArgumentNullException(nameof(structure));
            if (context == null) throw new ArgumentNullException(nameof(context));
            Structure = structure;
            Context = context;
        }

        protected IFogStructure Structure { get; }

        protected ApplicationContext Context { get; }

        protected System.Windows.Forms.IWin32Window OwnerHwnd => Context.ApplicationWnd;

        /// <summary>
        /// Returns true as soon as any catchment element named in the structure has a selection,
        /// since Any stops at the first match.
        /// </summary>
        protected bool IsAnyCatchmentSelected()
        {
            return (from catchmentElementName in Structure.Catchment.FOGCatchmentElementNames
                        select new { catchmentElementName, catchmentElement = Structure[catchmentElementName] }
                    into b
                    where b.catchmentElement.IsExistSelection
                    select b.catchmentElement).Any();
        }

        /// <summary>
        /// Ignores a null dictionary and skips layers with an empty OID list. Layer names are
        /// resolved through the structure indexer.
        /// </summary>
        protected void AddNewlyCreatedItemsToSelection(IDictionary<string, IList<int>> newlyCreatedOids)
        {
            if (newlyCreatedOids == null) return;
            foreach (var layerName in newlyCreatedOids.Keys)
            {
                var oids = newlyCreatedOids[layerName];
                if (oids.Count > 0)
                {
                    Context.DefaultMapContext.SelectFeatures(Structure[layerName].ESRIFeatureLayer, oids, true);
                }
            }
        }

        protected abstract class AssignableSourceGeometryValidator<TOptions>
        {
            protected AssignableSourceGeometryValidator(IFogStructure structure)
            {
                Structure = structure;
            }

            protected IFogStructure Structure { get; }

            public abstract void ValidateGeometriesOfElementsInvolved(IFogProgressBar progressBar, TOptions options);
        }

        protected abstract class Assigner<TOptions>
        {
            protected Assigner(FogAutomaticAssignmentWorkflow workflow)
            {
                if (workflow == null) throw new ArgumentNullException(nameof(workflow));
                Workflow = workflow;
            }

            protected FogAutomaticAssignmentWorkflow Workflow { get; }

            protected IFogStructure Structure => Workflow.Structure;

            /// <summary>
            /// Must be set before AutomaticAssign runs, because AutomaticAssign calls it without a
            /// null check.
            /// </summary>
            protected FogAutomaticAssignmentWorkflow.AssignableSourceGeometryValidator<TOptions> m_geometryValidator;

            /// <summary>
            /// Returning null makes AutomaticAssign throw. The delegated bar covers the assignment
            /// share of the dialog, and the auxiliary bar is the status bar one.
            /// </summary>
            protected abstract IFogBatchRunoffSourceAssigner CreateAssigner(TOptions options,
                            IFogProgressBar delegatedProgressBar,
                            IFogProgressBar auxiliaryProgressBar
            );

            public void AutomaticAssign(
                TOptions options,
                IFogAutomaticAssignmentReportCollector reportCollector
            )
            {
                if (options == null) throw new ArgumentNullException(nameof(options));
                if (reportCollector == null) throw new ArgumentNullException(nameof(reportCollector));

                using (var progressBar = new ArcMapProgressDialogProgressBar(Workflow.OwnerHwnd.Handle.ToInt32()))
                using (var auxiliaryProgressBar = new ArcMapStatusBarProgressBar(Workflow.Context.Application.StatusBar))
                {
                    // The two CreateShareCoverer calls below take these shares in turn. With
                    // weights 1 and 10, validation covers 1/11 of the dialog and assignment covers
                    // 10/11.
                    progressBar.PrepareWeightedTaskSharing(new[] { 1, 10 });

                    progressBar.Message = Resources.VALIDATING_GEOMETRY;
                    using (var delegatedProgressBar = progressBar.CreateShareCoverer())
                    {
                        // Validation runs before the assigner is created, so an exception here
                        // ends the run before any assignment is made.
                        m_geometryValidator.ValidateGeometriesOfElementsInvolved(delegatedProgressBar, options);
                    }
                    using (var delegatedProgressBar = progressBar.CreateShareCoverer())
                    {
                        var assigner = CreateAssigner(options, delegatedProgressBar, auxiliaryProgressBar);
                        if (assigner == null)
                            throw new Exception("Can't find assigner for options");
                        assigner.Assign();

                        // Reporting and selection happen only after Assign returns without
                        // throwing.
                        assigner.Results.SubmitReport(reportCollector);
                        Workflow.AddNewlyCreatedItemsToSelection(assigner.Results.NewlyCreatedOids);
                    }
                }
            }
        }
    }
}
