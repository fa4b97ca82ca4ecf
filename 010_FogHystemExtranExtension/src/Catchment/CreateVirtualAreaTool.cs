/*
 * A map tool that turns a clicked point into a virtual area. The base point-creation tool supplies
 * the point, and DoInsertAction passes it to the project's catchment, which must implement
 * IHe7CatchmentEngine for the cast to succeed.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using FogHeInterfaces;
using System;

namespace Fog.HystemExtran.Extension.Catchment
{
	[Guid("DB8BE5DC-E723-4B05-8215-4CA0FC4F1A44")]
	[ComVisible(true)]
	[ProgId("Fog.HystemExtran.Extension.Catchment.CreateVirtualAreaTool")]
	[ClassInterface(ClassInterfaceType.None)]
	public class CreateVirtualAreaTool : Fog.Extension.Impl.FogMxPointCreationTool
	{
		#region Constructors
		public CreateVirtualAreaTool()
		{
			CurrentCursor = Cursors.Cross;
			
			BitmapName = "Fog.HystemExtran.Extension.Catchment.res.CreateVirtualAreaTool.bmp";

			ResetCaptionMessageTooltip();

			CommandName = "Fog_HystemExtran_Extension_Catchment_CreateVirtualAreaTool";
		}
		#endregion Constructors
		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, new string[] {
				Fog.HystemExtran.Extension.Properties.Resources.CREATE_VIRTUAL_AREAS_CAPTION });

		}
		#region FogMxPointCreationTool

		protected override ISymbol GetSymbol()
		{
			// Apply default symbol, hence return null
			return null;
		}

		/// <summary>
		/// The project's catchment is cast to IHe7CatchmentEngine, so a catchment of another type
		/// throws InvalidCastException here. The point is handed over as a plain geometry.
		/// </summary>
		protected override void DoInsertAction(IPoint point)
		{
            IHe7CatchmentEngine he7CatchmentEngine = (IHe7CatchmentEngine)CurrentProject.Structure.Catchment;

            he7CatchmentEngine.CreateVirtualArea((IGeometry)point);
		}

		/// <summary>
		/// The element name matches the internal name that DeleteSelectedVirtualAreasCommand
		/// accepts for deletion.
		/// </summary>
		protected override string ElementName
		{
			get { return "VirtualArea"; }
		}

		#endregion
	}
}
