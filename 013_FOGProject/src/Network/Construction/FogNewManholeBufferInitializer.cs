/*
 * Fills a new manhole feature buffer in a fixed order: prototype values first, then the projected
 * shape and ManholeID, then subclass hooks, so each later step overwrites values copied from the
 * prototype. Structure has to be set before filling, since ManholeElement reads it on every
 * access. The nested LevelAndStatusFieldUpdater lets subclasses write a level field and clear its
 * status flag against a prepared buffer and prototype.
 */
namespace FOG.Project.Network.Construction {
	using ESRI.ArcGIS.Geodatabase;
	using ESRI.ArcGIS.Geometry;

	using FOG.Common;
	using FOG.Interfaces;


	public abstract class FogNewManholeBufferInitializer {		

		protected FogNewManholeBufferInitializer() {
			StandardStatusedLevelFieldUpdater = new LevelAndStatusFieldUpdater();
		}

		public IFogStructure Structure { get; set; }

		protected IFogElement ManholeElement => Structure["Manhole"];

		protected LevelAndStatusFieldUpdater StandardStatusedLevelFieldUpdater { get; private set; }

		public void FillBuffer(IFeatureBuffer featureBuffer, FogBufferInitializeParameters intializeParameters) {
			InitializeWithDefaults(featureBuffer, intializeParameters);
			InitializeVitalAttributes(featureBuffer, intializeParameters);
			FillCustomAttributes(featureBuffer, intializeParameters.Parameters);
		}

		public void FillBufferFast(IFeatureBuffer featureBuffer, FogBufferInitializeParameters intializeParameters) {
			InitializeWithDefaults(featureBuffer, intializeParameters);
			InitializeVitalAttributes(featureBuffer, intializeParameters);
		}

		private void InitializeVitalAttributes(IFeatureBuffer featureBuffer, FogBufferInitializeParameters intializeParameters) {
			// The location is copied and projected into the Manhole layer's spatial reference
			// rather than assigned as given.
			featureBuffer.Shape = GeometryUtils.CopyAndProject<IPoint>(intializeParameters.Location, ManholeElement.ESRISpatialReference);
			ManholeElement.SetRowValue(featureBuffer, "ManholeID", intializeParameters.Id);
			InitializeCustomVitalAttributes(featureBuffer, intializeParameters);
		}

		protected virtual void InitializeCustomVitalAttributes(IFeatureBuffer featureBuffer, FogBufferInitializeParameters intializeParameters) { }

		private static void InitializeWithDefaults(IFeatureBuffer featureBuffer, FogBufferInitializeParameters intializeParameters) {
			// Without a prototype the buffer keeps the values it was created with.
			if(intializeParameters.Parameters.ManholePrototype != null) {
				intializeParameters.Parameters.ManholePrototype.ToRowBuffer(featureBuffer);
			}
		}

		protected abstract void FillCustomAttributes(IFeatureBuffer featureBuffer, INewManholeParameters parameters);

		protected class LevelAndStatusFieldUpdater {

			private IFogElement ManholeElement { get; set; }

			private IFeatureBuffer Buffer { get; set; }

			private IFogRow PrototypeRow { get; set; }

			/// <summary>
			/// Has to be called before Apply, which reads these three values; they stay in place
			/// across Apply calls until prepared again.
			/// </summary>
			public void PrepareProcessingBuffer(IFogElement element, IFeatureBuffer buffer, IFogRow prototypeRow) {
				ManholeElement = element;
				Buffer = buffer;
				PrototypeRow = prototypeRow;
			}

			/// <summary>
			/// With no prototype the level is always written, even when null. With a prototype it
			/// is written only when a new value is given and differs from the current one: a
			/// current 12.5 with a new 12.5 or null stays as it is. The status field is set to
			/// false in every case.
			/// </summary>
			public void Apply(string levelFieldName, string statusFieldName, double? optionalNewLevel) {
				double? oldValue = ManholeElement.GetNullableRowValue<double>(Buffer, levelFieldName);
				bool needUpdateValue = optionalNewLevel.HasValue && optionalNewLevel != oldValue;
				if(PrototypeRow == null || needUpdateValue) {
					ManholeElement.SetRowValue(Buffer, levelFieldName, optionalNewLevel);
				}
				ManholeElement.SetRowValue(Buffer, statusFieldName, false);
			}
		}
	}

	public sealed class FogBufferInitializeParameters {
		public INewManholeParameters Parameters { get; set; }

		public IPoint Location { get; set; }

		public string Id { get; set; }
	}
}
