/*
 * Shows a modeless check-list dialog of selection-completion options and, when the user closes it
 * with OK, runs a completer built by a subclass using the checked options. CompleteSelection first
 * checks that Structure and Context are set and builds the option list on first use. It then
 * either brings an already open FOGCheckingForm to the front or shows a new one owned by the
 * application window. The work runs in the dialog's FormClosed handler: DoCompleteSelection asks
 * InstantiateSelectionCompleter for a completer, copies each checked option into its Add flags,
 * gives it the map context, structure and a status-bar progress bar, and calls its
 * CompleteSelection.
 */
using System;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.GUI;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.Network.Selection
{
    public abstract class FogSelectionCompletingConfigurator
    {
        /// <summary>
        /// Keys of the checkable items; the same constant is used when InitializeCheckingSet builds
        /// an item and when CollectCompleteSelectionGuiSettings reads it back, so a key changed in
        /// only one of the two places leaves that option with no effect.
        /// </summary>
        protected const String MANHOLES_CONNECTED_TO_SELECTED_PIPES = "ManholesConnectedToSelectedPipes";
        protected const String PIPES_BETWEEN_MANHOLES = "PipesBetweenManholes";
        protected const String STRUCTURED_ELEMENTS_CONNECTED_TO_PIPES = "StructuredElementsConnectedToPipes";
        protected const String STRUCTURED_ELEMENTS_CONNECTED_TO_MANHOLES = "StructuredElementsConnectedToManholes";
        protected const String CONNECTION_POINTS_RELATED_TO_SELECTION = "ConnectionPointsRelatedToSelection";

        /// <summary>
        /// Built on the first CompleteSelection call and reused on later calls; the dialog receives
        /// this collection, and each item's Checked state is read from it after the dialog closes.
        /// </summary>
        protected FogCheckableItemsCollection m_completionOptions;

        public abstract FogSelectionCompleter InstantiateSelectionCompleter();

        public ApplicationContext Context { get; set; }

        public IFogStructure Structure { get; set; }

        public void CompleteSelection()
        {
            Validate();

            // Any open FOGCheckingForm counts, so a second call while the dialog is shown only
            // activates it and returns without creating another.
            var selectionCompletionTypesDialog =
                CommonUtils.FindOpenedForms<FOGCheckingForm>().FirstOrDefault();

            if (selectionCompletionTypesDialog != null)
            {
                selectionCompletionTypesDialog.Activate();
                return;
            }

            selectionCompletionTypesDialog =
                new FOGCheckingForm(m_completionOptions) { Text = Resources.CAPTION_COMPLETE_SELECTION_DIALOG };

            selectionCompletionTypesDialog.SetDialogHelpCode(FogHelpCodes.CompleteSelectionDialog);
            
            // Show does not block, so completion runs from this handler once the dialog closes; a
            // result other than OK does nothing, and any exception is caught and reported with the
            // dialog as owner instead of escaping the event.
            selectionCompletionTypesDialog.FormClosed += (s,e)=> {
                    if (selectionCompletionTypesDialog.DialogResult == DialogResult.OK)
                    {
                        try
                        {
                            DoCompleteSelection();
                        }
                        catch (Exception ex)
                        {
                            CommonUtils.ShowUnknownErrorMessage(selectionCompletionTypesDialog, ex);
                        }
                    }
                };

                selectionCompletionTypesDialog.Show(Context.ApplicationWnd);
            }

            private void Validate()
            {
                if (Structure == null)
                {
                    throw new InvalidOperationException("Structure is null");
                }

                if (Context == null)
                {
                    throw new InvalidOperationException("Context is null");
                }

                if (m_completionOptions == null)
                {
                    InitializeCheckingSet();
                }

                // Checked again because an override of InitializeCheckingSet may leave the
                // collection unset.
                if (m_completionOptions == null)
                {
                    throw new InvalidOperationException("Completing options are null");
                }
            }
    
        /// <summary>
        /// Overridable so a subclass can offer a different or shorter list; items left out are
        /// skipped when the settings are read, because TryGetValue then yields null.
        /// </summary>
        protected virtual void InitializeCheckingSet()
        {
            m_completionOptions = new FogCheckableItemsCollection();

            m_completionOptions.AddRange(new[]
            {
                new CheckableItem(PIPES_BETWEEN_MANHOLES, Resources.PIPES_BETWEEN_MANHOLES), 
                new CheckableItem(MANHOLES_CONNECTED_TO_SELECTED_PIPES, Resources.MANHOLES_CONNECTED_TO_SELECTED_PIPES),
                new CheckableItem(CONNECTION_POINTS_RELATED_TO_SELECTION, Resources.CONNECTION_POINTS_RELATED_TO_SELECTION), 
                new CheckableItem(STRUCTURED_ELEMENTS_CONNECTED_TO_PIPES, Resources.STRUCTURED_ELEMENTS_CONNECTED_TO_PIPES), 
                new CheckableItem(STRUCTURED_ELEMENTS_CONNECTED_TO_MANHOLES, Resources.STRUCTURED_ELEMENTS_CONNECTED_TO_MANHOLES)
            });
        }

        private void DoCompleteSelection()
        {
            // A fresh completer comes from the subclass on each run.
            var selectionCompleter = InstantiateSelectionCompleter();
            CollectCompleteSelectionGuiSettings(selectionCompleter);

            selectionCompleter.MapContext = Context.DefaultMapContext;
            selectionCompleter.Structure = Structure;
            // The progress bar is disposed whether completion returns or throws.
            using (IFogProgressBar progressBar = new ArcMapStatusBarProgressBar(Context.Application.StatusBar))
            {
                selectionCompleter.ProgressBar = progressBar;
                selectionCompleter.CompleteSelection();
            }
        }

        /// <summary>
        /// Each option only ever sets its flag to true; an unchecked or absent item leaves that
        /// flag as the completer was created. For example, with only the pipes-between-manholes
        /// item checked, just AddPipesBetweenManholes is set.
        /// </summary>
        protected virtual void CollectCompleteSelectionGuiSettings(FogSelectionCompleter selectionCompleter)
        {
            CheckableItem checkableItem = m_completionOptions.TryGetValue(MANHOLES_CONNECTED_TO_SELECTED_PIPES);
            if (checkableItem != null && checkableItem.Checked)
            {
                selectionCompleter.AddManholesConnectedToSelectedPipes = true;
            }

            checkableItem = m_completionOptions.TryGetValue(PIPES_BETWEEN_MANHOLES);
            if (checkableItem != null && checkableItem.Checked)
            {
                selectionCompleter.AddPipesBetweenManholes = true;
            }

            checkableItem = m_completionOptions.TryGetValue(CONNECTION_POINTS_RELATED_TO_SELECTION);
            if (checkableItem != null && checkableItem.Checked)
            {
                selectionCompleter.AddConnectionPointsRelatedToSelection = true;
            }

            checkableItem = m_completionOptions.TryGetValue(STRUCTURED_ELEMENTS_CONNECTED_TO_PIPES);
            if (checkableItem != null && checkableItem.Checked)
            {
                selectionCompleter.AddPipeStructures = true;
            }

            checkableItem = m_completionOptions.TryGetValue(STRUCTURED_ELEMENTS_CONNECTED_TO_MANHOLES);
            if (checkableItem != null && checkableItem.Checked)
            {
                selectionCompleter.AddManholesStructures = true;
            }
        }
    }
}
