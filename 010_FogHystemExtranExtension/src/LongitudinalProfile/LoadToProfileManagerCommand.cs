using Fog.Extension.LongitudinalProfile;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.LongitudinalProfile
{
	/// <summary>
	/// Comando que abre cuadro de dialogo para cargar los elementos seleccionados en el gestor de perfiles longitudinales.
	/// </summary>
    [ComVisible(true)]
    [Guid("073a0b51-1ecd-4dde-86da-139a9bccab52")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.LongitudinalProfile.LoadToProfileManagerCommand")]
	public sealed class LoadToProfileManagerCommand:Fog.Extension.LongitudinalProfile.LoadToProfileManagerCommand
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LoadToProfileManagerCommand()
		{
			// The name is scoped to this extension so that loading several extensions built on the
			// same base command does not clash.
			base.CommandName = "Fog_HystemExtran_Extension_LongitudinalProfile_LoadToProfileManagerCommand";
		}

		/// <summary>
		/// Indica si el comando abre un dialogo.
		/// </summary>
		protected override bool IsDialogOpeningCommand
		{
			get 
			{
				// Returning true flags the command as dialog-opening, so the base class handles it
				// as a command that shows a form.
				return true;
			}
		}
	}
}
