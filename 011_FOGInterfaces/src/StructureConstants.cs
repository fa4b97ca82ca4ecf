/*
 * Element and column names for the project schema, grouped in nested abstract classes per element
 * kind, so code reads them as StructureConstants.Pipes.PIPE_ID and the like. The classes hold only
 * constants and act as namespaces, so no instance is ever needed. C# copies const values into
 * calling assemblies at compile time, so changing a value needs those callers rebuilt.
 * APPLICATION_XML_NAMESPACE is the namespace the data contract enums use.
 */
using System;

namespace FOG.Interfaces {
	public abstract class StructureConstants {
		/// <summary>
		/// Referenced by the DataContract attributes on DomainFieldType and GeometryType; changing
		/// it changes their serialized namespace, so data written before would no longer match.
		/// </summary>
		public const string APPLICATION_XML_NAMESPACE = "http://www.vendor.example";

		/// <summary>
		/// Pipe column names; each end of a pipe has its own manhole id, level and status column.
		/// </summary>
		public abstract class Pipes {
			public const string ELEMENT_NAME = "Pipe";
			public const string FROM_MANHOLE_ID = "FromManholeID";
			public const string TO_MANHOLE_ID = "ToManholeID";
			public const string PIPE_ID = "PipeID";
			public const string DIAMETER = "Diameter";
			public const string FROM_LEVEL = "FromLevel";
			public const string FROM_STATUS = "FromStatus";
			public const string TO_LEVEL = "ToLevel";
			public const string TO_STATUS = "ToStatus";
			public const string LENGTH = "Length";
			public const string TYPE = "Type";
			public const string SLOPE = "Slope";
		}

		/// <summary>
		/// Manhole column names; top and bottom levels are each paired with a status column, and
		/// position is kept in separate X and Y columns.
		/// </summary>
		public abstract class Manholes {
			public const string ELEMENT_NAME = "Manhole";
			public const string MANHOLE_ID = "ManholeID";
			public const string TOP_LEVEL = "TopLevel";
			public const string TOP_STATUS = "TopStatus";
			public const string BOTTOM_LEVEL = "BottomLevel";
			public const string BOTTOM_STATUS = "BottomStatus";
			public const string DIAMETER = "Diameter";
			public const string X_COORD = "XCoord";
			public const string Y_COORD = "YCoord";
		}

		/// <summary>
		/// Pumps define only an element name and no columns.
		/// </summary>
		public abstract class Pumps {
			public const string ELEMENT_NAME = "Pump";
		}

		public abstract class Reservoirs {
			public const string ELEMENT_NAME = "Reservoir";
			public const string RESERVOIR_ID = "ReservoirID";
		}

		public abstract class Info {
			public const string ELEMENT_NAME = "Info";
			public const string NAME = "Name";
			public const string ELEMENT_ID = "ElementID";
			public const string ELEMENT_TYPE = "ElementType";
			public const string CATEGORY = "Category";
			public const string COMPLETED = "Completed";
			public const string TEXT_1 = "Text1";
			/// <summary>
			/// For DATE_1, AUTHOR_1 and their second pair the value differs from the constant's
			/// name; the value, not the name, is the stored column name.
			/// </summary>
			public const string DATE_1 = "Datum1";
			public const string AUTHOR_1 = "Bearbeiter1";
			public const string TEXT_2 = "Text2";
			public const string DATE_2 = "Datum2";
			public const string AUTHOR_2 = "Bearbeiter2";
		}

		public abstract class Catchments {
			public const string ELEMENT_NAME = "Catchment";
			public const string CATCHMENT_ID = "CatchmentID";
		}

		public abstract class ConnectionPoints {
			public const string ELEMENT_NAME = "ConnectionPoint";
			public const string CONNECTION_POINT_ID = "ConnectionPointID";
		}

		/// <summary>
		/// SOURCE_ID and CATCHMENT_ID share the value NameObjectFrom, and TARGET_INLET_ID and
		/// CONNECTION_POINT_ID share NameObjectTo: two sets of names for the same two columns.
		/// </summary>
		public abstract class ConnectionLines {
			public const string ELEMENT_NAME = "ConnectionLine";
			public const string SOURCE_ID = "NameObjectFrom";
			public const string TARGET_INLET_ID = "NameObjectTo";
			public const string SOURCE_DATASET_NAME = "LayerFrom";
			public const string TARGET_DATASET_NAME = "LayerTo";
			public const string LOCKED = "Locked";

			/// <summary>
			/// Changing one of these values without its partner above would split a column that the
			/// two names now share.
			/// </summary>
			public const string CATCHMENT_ID = "NameObjectFrom";
			public const string CONNECTION_POINT_ID = "NameObjectTo";
		}

		/// <summary>
		/// The catchment assignment code names the connection line table so.
		/// </summary>
		public abstract class ConnectionTable : ConnectionLines {
		}

		public abstract class TabularData {
			public const string ELEMENT_NAME = "TabularData";
			/// <summary>
			/// The GUID column name recurs as the same string in several classes, each with its own
			/// constant.
			/// </summary>
			public const string GUID = "GUID";
			public const string CURVE_ID = "CurveID";
			public const string TYPE = "Type";
			public const string DESCRIPTION = "Description";
		}
		public abstract class CrossSections {
			public const string ELEMENT_NAME = "CrossSection";
			public const string GUID = "GUID";
			public const string CROSS_SECTION_ID = "CrossSectionID";
			public const string DESCRIPTION = "Description";
		}
		/// <summary>
		/// The id column here is the bare string ID, and the element name TimeSeriesSet differs
		/// from the class name.
		/// </summary>
		public abstract class TimeSeries {
			public const string ELEMENT_NAME = "TimeSeriesSet";
			public const string GUID = "GUID";
			public const string TIME_SERIES_ID = "ID";
			public const string TYPE = "Type";
			public const string DESCRIPTION = "Description";
			public const string TIME_STEP = "TimeStep";
			public const string TIME_DURATION = "TimeDuration";
		}
		/// <summary>
		/// Background columns come in name, start and GUID forms for a second section;
		/// BACKGROUND_BASE's value differs from its constant name.
		/// </summary>
		public abstract class LongitudinalSections {
			public const string ELEMENT_NAME = "LongitudinalSections";
			public const string NAME = "Name";
			public const string START = "Start";
			public const string BACKGROUND_NAME = "BackgroundSectionName";
			public const string BACKGROUND_START = "BackgroundStart";
			public const string CONTENT = "Content";
			public const string GUID = "GUID";
			public const string BACKGROUND_GUID = "BackgroundSectionGUID";
			/// <summary>
			/// SHOW_REFERENCE_HEIGHT and REFERENCE_HEIGHT below form a pair: a flag and the height
			/// it applies to.
			/// </summary>
			public const string BACKGROUND_BASE = "HgLsBasis";
			public const string SHOW_REFERENCE_HEIGHT = "ShowRefHeight";
			public const string REFERENCE_HEIGHT = "RefHeight";
		}
		public abstract class ResultManager {
			public const string ELEMENT_NAME = "ResultsManager";
			public const string GUID = "GUID";
			public const string CURRENT_RESULT = "CurrentResult";
			public const string NAME = "Name";
			public const string SYSTEM_NAME = "SystemName";
			public const string PROGRAM_NAME = "ProgName";
			public const string VERSION = "Version";
			public const string IMPORT_DATE = "ImportDate";
			public const string RESULT_FILE = "Resultfile";
			public const string REMARK_1 = "Remark1";
			public const string REMARK_2 = "Remark2";
		}
		/// <summary>
		/// Result tables do not share one id column name: pipe results use ElementID, manhole
		/// results ManholeID.
		/// </summary>
		public abstract class PipeResults {
			public const string ELEMENT_NAME = "ResultsPipe";
			public const string PIPE_ID = "ElementID";
		}
		public abstract class ManholeResults {
			public const string ELEMENT_NAME = "ResultsManhole";
			public const string MANHOLE_ID = "ManholeID";
		}
		/// <summary>
		/// Selections keys its rows by a column named ID, while SelectionFeatures stores a
		/// SelectionID with a DB name and an object id.
		/// </summary>
		public abstract class Selections {
			public const string ELEMENT_NAME = "Selections";
			public const string SELECTION_ID = "ID";
			public const string SELECTION_NAME = "Name";
			public const string DESCRIPTION = "Description";
		}
		public abstract class SelectionFeatures {
			public const string ELEMENT_NAME = "SelectionFeatures";
			public const string SELECTION_ID = "SelectionID";
			public const string DB_NAME = "DBName";
			public const string SELECTED_OID = "SelectedOID";
		}
	}
}
