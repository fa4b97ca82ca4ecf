/*
 * Fills the attributes of a newly inserted manhole's feature buffer with this model's fields.
 * These are the network type, plus the top, surface and bottom levels together with their status
 * fields.
 */
using System.Diagnostics;

using ESRI.ArcGIS.Geodatabase;

using FOG.Project.Network.Construction;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.Network
{
	internal class He7NewManholeBufferInitializer : FogNewManholeBufferInitializer
	{
		protected override void InitializeCustomVitalAttributes(IFeatureBuffer featureBuffer, FogBufferInitializeParameters intializeParameters)
		{
			base.InitializeCustomVitalAttributes(featureBuffer, intializeParameters);
			// Parameters without the model-specific interface keep only the base attributes and
			// leave NetworkType untouched.
			var casted = intializeParameters.Parameters as INewHe7ManholeParameters;
			if (casted == null)
			{
				Trace.WriteLine("General parameters are inserted");
				return;
			}

			ManholeElement.SetRowValue(featureBuffer, "NetworkType", (short)casted.ManholeSewerType);
		}

		protected override void FillCustomAttributes(IFeatureBuffer featureBuffer, INewManholeParameters parameters)
		{
			// The buffer and prototype must be prepared before the Apply calls below. Top and
			// surface levels get no explicit value. The bottom level gets the requested level,
			// with NaN passed on as null.
			StandardStatusedLevelFieldUpdater.PrepareProcessingBuffer(ManholeElement, featureBuffer, parameters.ManholePrototype);
			StandardStatusedLevelFieldUpdater.Apply("TopLevel", "TopStatus", null);
			StandardStatusedLevelFieldUpdater.Apply("SurfaceLevel", "SurfaceLevelStatus", null);
			StandardStatusedLevelFieldUpdater.Apply("BottomLevel", "BottomStatus", double.IsNaN(parameters.Level) ? null : (double?) parameters.Level);
		}
	}
}
