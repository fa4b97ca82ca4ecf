/*
 * Provides the shared run sequence for level adjuster commands. Perform creates a result named
 * after the caption and lets CanPerform veto the run. It then calls the derived DoPerform under a
 * progress dialog attached to Hwnd. A user abort becomes an unsuccessful result with the
 * canceled-by-user message. Any other exception becomes an unsuccessful result carrying its
 * message, so callers receive a result instead of an exception.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using ESRI.ArcGIS.Geometry;

using FOG.Common.Properties;
using ApplicationContext = FOG.Common.ApplicationContext;
using OperationAbortedException = FOG.Common.OperationAbortedException;

namespace FOG.Project.Network.AdjustLevel
{
    public abstract class StandardLevelAdjusterCommand : LevelAdjusterCommand
    {
        protected abstract void DoPerform(FogCommandResult result, IFogProgressBar progressBar);

        protected StandardLevelAdjusterCommand(IFogStructure structure, ApplicationContext context, AssignmentMode mode)
            : base(structure, context, mode)
        {
        }

        public override ICommandResult Perform(string caption)
        {
            FogCommandResult commandResult = new FogCommandResult() { CommandName = caption };

            if (!CanPerform(commandResult))
            {
                // A veto returns the result as CanPerform left it, without opening a progress
                // dialog.
                return commandResult;
            }

            // The using block disposes the dialog on every path, including after either catch
            // runs.
            using (var progressBar = new ArcMapProgressDialogProgressBar(this.Hwnd))
            {
                try
                {
                    DoPerform(commandResult, progressBar);
                }
                catch (OperationAbortedException)
                {
                    commandResult.Success = false;
                    commandResult.AddIfNotReported(FOG.Common.Properties.Resources.CANCELED_BY_USER, false);
                }
                catch (Exception ex)
                {
                   
                    commandResult.Success = false;                    
                    commandResult.AddIfNotReported(ex.Message, true);
                }
            }
            return commandResult;
        }

        protected virtual bool CanPerform(FogCommandResult result)
        {
            return true;
        }
    }
}
