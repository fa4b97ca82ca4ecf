/*
 * Holds the descriptive metadata for one kind of time series: a detailed and a general type code,
 * an object class name, long and short aliases, and a flag for whether the series is shown in the
 * time series viewer.
 */
using FOG.Interfaces;

namespace FOG.Project {

	public class FogTimeSeriesDescription : IFogTimeSeriesDescription {

		/// <summary>
		/// Converts the enum general type to its int value and chains to the full constructor.
		/// </summary>
		public FogTimeSeriesDescription(int detailedType, BaseTimeSeriesType generalType, string objectClassName,
			string longAliasName, string shortAliasName)
			: this(detailedType, (int) generalType, objectClassName, longAliasName, shortAliasName) {
		}

		public FogTimeSeriesDescription(int detailedType, int generalType, string objectClassName, string longAliasName,
			string shortAliasName)
			: this(detailedType, generalType) {
			ObjectClassName = objectClassName;
			LongAliasName = longAliasName;
			ShortAliasName = shortAliasName;
		}

		/// <summary>
		/// The other constructors chain down to this one, so UseForTimeSeriesViewer starts as true
		/// for any new description, and names stay null unless they are given.
		/// </summary>
		public FogTimeSeriesDescription(int detailedType, int generalType) {
			GeneralType = generalType;
			DetailedType = detailedType;
            UseForTimeSeriesViewer = true;
		}

		/// <summary>
		/// Copies all six values from the prototype; a null prototype throws ArgumentNullException.
		/// </summary>
		public FogTimeSeriesDescription(IFogTimeSeriesDescription prototype) {
			if(prototype == null)
				throw new System.ArgumentNullException("prototype");
			GeneralType = prototype.GeneralType;
			DetailedType = prototype.DetailedType;
            UseForTimeSeriesViewer = prototype.UseForTimeSeriesViewer;
			ObjectClassName = prototype.ObjectClassName;
			LongAliasName = prototype.LongAliasName;
			ShortAliasName = prototype.ShortAliasName;
		}

		#region Implementation of IFogTimeSeriesDescription

		public int DetailedType {
			get;
			set;
		}

		public int GeneralType {
			get;
			set;
		}

		public string ObjectClassName {
			get;
			set;
		}

		public string ShortAliasName {
			get;
			set;
		}

		public string LongAliasName {
			get;
			set;
		}

        public bool UseForTimeSeriesViewer {
            get;
            set;
        }

		#endregion
	}

}
