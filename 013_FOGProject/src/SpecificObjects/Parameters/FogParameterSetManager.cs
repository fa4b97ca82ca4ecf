/*
 * Opens the parameter-editing windows for a structure and loads the parameter sets lazily. The
 * user can resolve loading errors before the multiple-set dialog appears. A derived class supplies
 * a ParameterSetsContainer in m_parameterSetsContainer, and the container's ParameterSets getter
 * creates, initializes and loads the sets on first access. Show reuses a multiple-set dialog that
 * is already open and only retargets its selection; otherwise it reloads the sets, passes any
 * errors through TryHandleErrors and opens a new modeless dialog that disposes itself on close.
 * ShowSingleParameterSet does the same reuse-or-create for one set, without reloading.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters.Errors;

namespace FOG.Project.SpecificObjects.Parameters
{
    public abstract class FogParameterSetManager : IFogParameterSetManager
    {
        /// <summary>
        /// Holds one lazily created IFogParameterSets for a structure, and derived containers
        /// choose the concrete type through InstantiateParameterSets.
        /// </summary>
        protected abstract class ParameterSetsContainer
        {
            public IFogStructure Structure { get; set; }

            protected ParameterSetsContainer(IFogStructure structure)
            {
                Structure = structure;
            }

            protected abstract IFogParameterSets InstantiateParameterSets();

            protected IFogParameterSets m_parameterSets;
            public IFogParameterSets ParameterSets
            {
                get
                {
                    // The first read creates and loads the sets, but the error array from that
                    // load is dropped here, so a caller that needs those errors must call
                    // InitializeParameterSets itself.
                    if (m_parameterSets == null)
                    {
                        InitializeParameterSets();
                    }
                    return m_parameterSets;
                }

                private set
                {
                    m_parameterSets = value;
                }
            }

            /// <summary>
            /// Replaces any existing instance with a fresh one and hands it the structure before
            /// loading. Load failures come back as an error array instead of exceptions.
            /// </summary>
            public IFogParameterSetLoadingError[] InitializeParameterSets()
            {
                ParameterSets = InstantiateParameterSets();
                ParameterSets.Initialize(Structure);
                return ParameterSets.LoadSuppressingExceptions();
            }
        }

        /// <summary>
        /// Must be assigned by the derived class before ParameterSets or any Show overload is used,
        /// since ParameterSets dereferences it.
        /// </summary>
        protected ParameterSetsContainer m_parameterSetsContainer;

        protected FogParameterSetManager(IFogStructure structure)
        {
            Structure = structure;
        }

        private IFogStructure Structure { get; }

        public IFogParameterSets ParameterSets => m_parameterSetsContainer.ParameterSets;

        public void Show(IWin32Window owner)
        {
            Show(owner, null);
        }

        public void Show(IWin32Window owner, IFogItemEditorFilter filter)
        {
            ShowMultipleParameterSets(owner, filter);
        }

        protected void ShowMultipleParameterSets(IWin32Window owner, IFogItemEditorFilter filter)
        {
            // At most one multiple-set dialog is kept, so an open one is looked up among the
            // application's open forms first.
            var multipleParameterSetsDialog = CommonUtils.FindOpenedForms<FogMultipleParameterSetsDialog>().FirstOrDefault();
            if (multipleParameterSetsDialog == null)
            {
                // A new dialog always starts from freshly reloaded data. If the user cancels the
                // error dialog, nothing is opened.
                var parameterSetLoadingErrors = ParameterSets.LoadSuppressingExceptions();
                if (!TryHandleErrors(owner, parameterSetLoadingErrors))
                {
                    return;
                }

                multipleParameterSetsDialog = new FogMultipleParameterSetsDialog
                {
                    ParameterSets = ParameterSets,
                    Structure = Structure,
                    SelectedElementName = filter?.ElementName,
                    SelectedItemId = filter?.Id,
                };

                // The dialog is shown modelessly, so it cannot sit in a using block and instead
                // disposes itself when closed.
                multipleParameterSetsDialog.Closed += (sender, args) =>
                {
                    ((IDisposable)sender).Dispose();
                };

                multipleParameterSetsDialog.Show(owner);
            }
            else
            {
                // A reused dialog keeps its data and only changes selection; a null filter sets
                // both the element name and the item id to null.
                multipleParameterSetsDialog.SelectedElementName = filter?.ElementName;
                multipleParameterSetsDialog.SelectedItemId = filter?.Id;
                multipleParameterSetsDialog.Activate();
            }

            // Runs for both new and reused dialogs so the chosen element and item are applied in
            // either case.
            multipleParameterSetsDialog.UpdateSelection();
        }

        /// <summary>
        /// Returns true when there are no errors or the user confirmed a solution, and false when
        /// the user closed the error dialog without OK. For example, if every error consists only
        /// of duplicates, the duplicate-names dialog is used instead of the general one.
        /// </summary>
        private bool TryHandleErrors(IWin32Window owner, IFogParameterSetLoadingError[] errors)
        {
            if (!errors.Any())
            {
                return true;
            }

            var errorsReport = new LoadingErrorsReport(errors);
            LoadingErrorsReportSolution solution;
            // A single error that is more than duplicated names is enough to require the general
            // dialog.
            if (errorsReport.LoadingErrors.Any(e => !e.OnlyDuplicates))
            {
                using (var errorsDialog = new GeneralLoadingErrorsDialog { ErrorsReport = errorsReport })
                {
                    if (errorsDialog.ShowDialog(owner) != DialogResult.OK)
                    {
                        return false;
                    }
                    solution = errorsDialog.Solution;
                }
            }
            else
            {
                using (var errorsDialog = new DuplicatedNamesDialog { ErrorsReport = errorsReport })
                {
                    if (errorsDialog.ShowDialog(owner) != DialogResult.OK)
                    {
                        return false;
                    }
                    solution = errorsDialog.Solution;
                }
            }

            // The one chosen solution is applied to every error. Any other solution type leaves
            // the errors untouched, yet the method still returns true and the dialog opens.
            foreach (var error in errors)
            {
                switch (solution.SolutionType)
                {
                    case LoadingErrorsReportSolutionType.Delete:
                        error.ResolveByDeletingRowsWithErrors();
                        break;
                    case LoadingErrorsReportSolutionType.Rename:
                        error.ResolveByRenamingDuplicates();
                        break;
                    case LoadingErrorsReportSolutionType.Unload:
                        error.UnloadDataset();
                        break;
                    default:
                        break;
                }
            }

            return true;
        }

        protected void ShowSingleParameterSet(IWin32Window owner, IFogParameterSet parameterSet, IFogItemEditorFilter filter)
        {
            // Unlike the multiple-set path, an open single-set dialog is only activated. Its
            // parameter set, title and selection stay as they were, even when a different set or
            // filter is passed.
            var parameterSetDialog = CommonUtils.FindOpenedForms<FogSingleParameterSetDialog>().FirstOrDefault();
            if (parameterSetDialog == null)
            {
                parameterSetDialog = new FogSingleParameterSetDialog
                {
                    ParameterSet = parameterSet,
                    Structure = Structure,
                    SelectedElementName = filter?.ElementName,
                    SelectedItemId = filter?.Id,
                };

                // The window title is replaced only when the set has a non-empty display name.
                var dialogName = parameterSet.DisplayName;
                if (!string.IsNullOrEmpty(dialogName))
                {
                    parameterSetDialog.Text = dialogName;
                }

                parameterSetDialog.Closed += (sender, args) =>
                {
                    ((IDisposable)sender).Dispose();
                };

                parameterSetDialog.Show(owner);
            }
            else
            {
                parameterSetDialog.Activate();
            }
        }
    }
}
