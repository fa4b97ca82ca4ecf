/*
 * Adds a toolbar command that opens the project's data transfer dialog for the 2D import. The
 * dialog opens only when the project's data transferer supports IFogProjectDataImporter2;
 * otherwise the click does nothing. Exceptions are shown through the unknown-error message.
 */
namespace Fog.HystemExtran.Flooding2D.Extension.Model
{
   using System;
   using System.Runtime.InteropServices;

   using FOG.Interfaces;
   using FOG.Project.HystemExtran7;
   using Fog.Extension.Impl;
   using Fog.HystemExtran.Extension.Properties;

   [ComVisible(true)]
   [Guid("042ed0f8-0ee7-4223-9ec7-b83057911a6a")]
   [ClassInterface(ClassInterfaceType.None)]
   [ProgId("Fog.HystemExtran.Extension._2DModel.ImportCommand")]
   public sealed class ImportCommand : FogMxCommand
   {
      public ImportCommand()
         : base()
      {
         this.BitmapName = "Fog.HystemExtran.Extension._2DModel.res.DataTransferCommand.bmp";
         this.ResetCaptionMessageTooltip();
         this.CommandName = "Fog_HystemExtran_Flooding2D_Extension_Model_ImportCommand";
      }

      protected override bool IsDialogOpeningCommand => true;

      public override void ResetCaptionMessageTooltip()
      {
         this.SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.IMPORT_COMMAND);
      }

      protected override void OnClicked()
      {
         try
         {
            // The as cast yields null when the transferer is null or lacks this interface, and the
            // check below turns that case into a silent no-op.
            IFogProjectDataImporter2 dataImporter = this.CurrentProject.DataTransferer
               as IFogProjectDataImporter2;

            if (dataImporter != null)
            {
               dataImporter.ShowDataTransferDialog(global::FOG.Project.HystemExtran7.Properties.Resources.IMPORTNAME_2D);
            }
         }
         catch (Exception exc)
         {
            this.Context.ShowUnknownErrorMessage(exc);
         }
      }
   }
}
