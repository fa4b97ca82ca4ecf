using System;

using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.LongitudinalProfile
{
	/// <summary>
	/// Comando que abre el cuadro de dialogo para conversión de una vista de perfil longitudinal en una serie de graficos.
	/// </summary>
	[ComVisibleAttribute(true)]
	[Guid("cfcf9a5c-9dff-418f-b635-e60d6e5d4740")]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	[ProgId("Fog.HystemExtran.Extension.LongitudinalProfile.ConvertProfileLayoutViewToGraphicsCommand")]
	public class ConvertProfileLayoutViewToGraphicsCommand:Fog.Extension.LongitudinalProfile.ConvertProfileLayoutViewToGraphicsCommand
	{
		/// <summary>
		/// Only the command name differs from the inherited conversion command; all behaviour comes
		/// from the base class.
		/// </summary>
		public ConvertProfileLayoutViewToGraphicsCommand()
		{
			// The name uses this extension's namespace so it does not collide with the base
			// command registered by other extensions.
			base.CommandName = "Fog_HystemExtran_Extension_LongitudinalProfile_ConvertProfileLayoutViewToGraphicsCommand";			
		}
		
		/// <summary>
		/// Indica si el comando abre un dialogo.
		/// </summary>
		protected override bool IsDialogOpeningCommand
		{
			get 
			{
				return true;
			}
		}
	}
}
