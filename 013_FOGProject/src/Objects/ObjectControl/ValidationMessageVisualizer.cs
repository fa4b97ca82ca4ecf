/*
 * Turns a list of validation results into one Result for the calling workflow, showing a
 * DetailedWarningForm when the list is not empty. Both methods OR the result types together as
 * flags and test Error before Warning, so one error decides the outcome however many warnings
 * there are. Show lets the user only acknowledge errors, which cancels, and asks whether to
 * auto-fix warnings; ShowBeforeExit also offers auto-fixing errors and adds a cancel choice for
 * warnings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Common.Properties;

namespace FOG.Project.Objects.ObjectControl
{
    internal class ValidationMessageVisualizer
    {
        public Result Show(List<IFogObjectValidationResult> validationResults, IWin32Window owner)
        {
            // Folds every result's type into one flags value starting from None; for example one
            // Warning and one Error give Warning|Error, which the Error branch below catches
            // first.
            var highestSeverity = validationResults.Aggregate(
                FogObjectValidationResultTypes.None,
                (validationResultType, validationResult) =>
                    validationResultType | validationResult.ValidationResultType
            );
            // An empty list returns Valid without creating the form; the fold above has already
            // run and yielded None.
            if (validationResults.Count == 0)
            {
                return Result.Valid;
            }

            using (var detailWindow = new DetailedWarningForm())
            {
                detailWindow.ValidationResults = validationResults;
                
                // Errors are not fixable here: the user only acknowledges with OK and the workflow
                // is cancelled whatever the dialog returns.
                if ((highestSeverity & FogObjectValidationResultTypes.Error) == FogObjectValidationResultTypes.Error)
                {
                    detailWindow.Message = Resources.ERROR_FOG_OBJECT_VALIDATION;
                    detailWindow.Buttons = MessageBoxButtons.OK;
                    detailWindow.ShowDialog(owner);
                    return Result.Cancel(FogObjectValidationResultTypes.Error);
                }
                if ((highestSeverity & FogObjectValidationResultTypes.Warning) == FogObjectValidationResultTypes.Warning)
                {
                    detailWindow.Message = Resources.WARNINGS_QUESTION_FOGOBJECT_VALIDATION;
                    detailWindow.Buttons = MessageBoxButtons.YesNo;
                    // Yes requests automatic correction; any other answer, including closing the
                    // dialog, keeps the warnings and lets the workflow go on.
                    if (detailWindow.ShowDialog(owner) == DialogResult.Yes)
                    {
                        return Result.AutoFix(FogObjectValidationResultTypes.Warning);
                    }
                    return Result.IgnoreWarning();
                }
                // Reached when results exist but carry neither the Error nor the Warning flag; the
                // form is created but never shown.
                return Result.Valid;
            }
        }

        /// <summary>
        /// Same fold and severity order as Show, but errors become a question: Yes asks for
        /// auto-correction, any other answer cancels.
        /// </summary>
        public Result ShowBeforeExit(List<IFogObjectValidationResult> validationResults, IWin32Window owner)
        {
            var highestSeverity = validationResults.Aggregate(
                FogObjectValidationResultTypes.None,
                (validationResultType, validationResult) =>
                    validationResultType | validationResult.ValidationResultType
            );
            if (validationResults.Count == 0)
            {
                return Result.Valid;
            }

            using (var detailWindow = new DetailedWarningForm())
            {
                detailWindow.ValidationResults = validationResults;
                
                if ((highestSeverity & FogObjectValidationResultTypes.Error) == FogObjectValidationResultTypes.Error)
                {
                    detailWindow.Message = Resources.ERROR_QUESTION_FOGOBJECT_VALIDATION;
                    detailWindow.Buttons = MessageBoxButtons.YesNo;
                    if (detailWindow.ShowDialog(owner) == DialogResult.Yes)
                    {
                        return Result.AutoFix(FogObjectValidationResultTypes.Error);
                    }
                    return Result.Cancel(FogObjectValidationResultTypes.Error);
                }

                if ((highestSeverity & FogObjectValidationResultTypes.Warning) == FogObjectValidationResultTypes.Warning)
                {
                    detailWindow.Message = Resources.WARNINGS_QUESTION_FOGOBJECT_VALIDATION;
                    detailWindow.Buttons = MessageBoxButtons.YesNoCancel;
                    var requestedAction = detailWindow.ShowDialog(owner);
                    // Three-way choice: Cancel stops the workflow, Yes asks for auto-correction,
                    // and No or any other result continues with the warnings in place.
                    if (requestedAction == DialogResult.Cancel)
                    {
                        return Result.Cancel(FogObjectValidationResultTypes.Warning);
                    }
                    if (requestedAction == DialogResult.Yes)
                    {
                        return Result.AutoFix(FogObjectValidationResultTypes.Warning);
                    }
                    return Result.IgnoreWarning();
                }

                return Result.Valid;
            }
        }
        
        /// <summary>
        /// Outcome handed back to the caller: whether to stop, whether to auto-correct, and which
        /// severity drove the decision.
        /// </summary>
        public class Result
        {
            /// <summary>
            /// Only the Cancel factory passes true; the other factories keep the default of false,
            /// and the flag cannot change afterwards.
            /// </summary>
            public Result(bool isCancelled = false)
            {
                IsWorkflowCancelled = isCancelled;
            }

            internal static Result Valid => new Result {HighestSeverity = FogObjectValidationResultTypes.None};
            /// <summary>
            /// HighestSeverity is Warning while IsAutoCorrectionRequested stays false, which marks
            /// warnings the user chose to keep.
            /// </summary>
            internal static Result IgnoreWarning() => new Result {HighestSeverity = FogObjectValidationResultTypes.Warning};

            internal static Result AutoFix(FogObjectValidationResultTypes validationResultType)
                => new Result {HighestSeverity = validationResultType, IsAutoCorrectionRequested = true};

            internal static Result Cancel(FogObjectValidationResultTypes validationResultType) =>
                new Result(true) {HighestSeverity = validationResultType};

            public bool IsWorkflowCancelled { get; }
            public FogObjectValidationResultTypes HighestSeverity { get; set; }
            public bool IsAutoCorrectionRequested { get; set; }
        }
    }
}
