using System;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
	/// <summary>
	/// Represents one row in FOG dataset (simple one-class dataset) that represents
	/// one object in the dataset, ie. one tuple in mathematical sense.
	/// </summary>
	public interface IFogRow : IDistinguishable, IFogRowProvider
	{
		/// <summary>
		/// Gets the element associated with this instance.
		/// </summary>
		IFogDataLayerSet Element { get; }

		/// <summary>
		/// Reads a field value by its position in the row, matching the index used by this[int].
		/// </summary>
		object GetValue(int index);

		/// <summary>
		/// Gets value of field with the indicated internal name.
		/// </summary>
		/// <typeparam name="T">Type of value returned from this method.</typeparam>
		/// <param name="internalFieldName">Internal name of field provided as a input.</param>
		/// <remarks>Called without a name, it reads the field named as the calling property.</remarks>
		Nullable<T> GetNullableRowValue<T>([System.Runtime.CompilerServices.CallerMemberName] string internalFieldName = null) where T : struct;

		/// <summary>
		/// Gets value of field with the indicated internal name or the default value if it cannot be retrieved (value is null).
		/// </summary>
		/// <typeparam name="T">Type of value returned from this method.</typeparam>
		/// <param name="internalFieldName">Internal name of field provided as a input.</param>
		T GetRowValueOrDefault<T>(string internalFieldName) where T : struct;

		/// <summary>
		/// Gets the value of field with the given internal name, only if it is a reference type.
		/// </summary>
		/// <typeparam name="T">Type of value returned from this method.</typeparam>
		/// <param name="internalFieldName">Internal name of field provided as a input.</param>
		/// <remarks>Called without a name, it reads the field named as the calling property.</remarks>
		T GetRowValue<T>([System.Runtime.CompilerServices.CallerMemberName] string internalFieldName = null) where T : class;

		/// <summary>
		/// Gets or sets the value of the field indicated by its index.
		/// </summary>
		/// <param name="index">The field index</param>
		object this[int index] { get; set; }

		/// <summary>
		/// Gets or sets the value of the field indicated by its DGMManager name.
		/// </summary>
		/// <param name="fogFieldName">The field name in DGMManager schema</param>
		object this[string fogFieldName] { get; set; }

		/// <summary>
		/// Gets object ID of that row (internal ArcGIS id).
		/// </summary>
		int OID { get; }

		/// <summary>
		/// Provides convertion between implicit and explicit row ID if such convertion is appliable.
		/// </summary>
		/// <param name="oid">Explicit ID retrieved from linked row.</param>
		void OnNewRowInserted(int oid);

		/// <summary>
		/// Gets or sets the shape of the feature.
		/// Must not be null for spatial datasets.
		/// </summary>
		IGeometry Shape { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates the edit state of the feature.
        /// </summary>
        /// <remarks>
        /// The edit state allows the user to determine what to do the feature later on
        /// e.g. to update it in the table or to delete it.
        /// </remarks>
        FogRowStatuses RowStatus { get; set; }

		/// <summary>
		/// Copies the rows values by the provided rowBuffer including the shape.
		/// </summary>
		/// <param name="rowBuffer">The value source.</param>
		void FromRowBuffer(IRowBuffer rowBuffer);

		/// <summary>
		/// Copies all rows values by the provided rowBuffer except shape.
		/// </summary>
		/// <param name="rowBuffer">The value source.</param>
		void FromRowBufferWithoutGeometry(IRowBuffer rowBuffer);

		/// <summary>
		/// Assigns the rows values to the given row buffer.
		/// </summary>
		/// <param name="rowBuffer">The destination row buffer.</param>
		void ToRowBuffer(IRowBuffer rowBuffer);

		/// <summary>
		/// Copies all fields values from the source to this instance including the shape.
		/// </summary>
		/// <param name="row">The source row.</param>
		void FromFogRow(IFogRow row);

		/// <summary>
		/// Copies all fields values from the source to this instance except shape.
		/// </summary>
		/// <param name="row"></param>
		void UpdateValuesByOtherFogRow(IFogRow row);

		/// <summary>
		/// Creates a copy of this instance in a separate memory space.
		/// </summary>
		/// <returns>A copy that may be modified if required without affecting the source row.</returns>
		IFogRow Clone();

		/// <summary>
		/// Creates a copy of this instance that has no OID.
		/// </summary>
		/// <returns>A copy that has no OID.</returns>
		IFogRow CloneWithoutOid();

		/// <summary>
		/// Occurs when value of any row changed in any way.
		/// </summary>
		event OnRowValueChanged RowValueChanged;

		/// <summary>
		/// Notifies when the row has been updated in the databse.
		/// </summary>
		event EventHandler ExternallyChanged;

		/// <summary>
		/// Marks the row as externally changed.
		/// 
		/// Normally, the event .ExternallyChanged is automatically fired when row is saved to the database, but
		/// under exceptional circumstances, it may be triggered manually.
		/// 
		/// Also note that the event is triggered even if the action involved DELETE (except for partial save to temporary row buffer).
		/// </summary>
		void MarkAsExternallyChanged();

		/// <summary>
		/// Marks the row so that no event OnRowValueChanged is fired in creator's callbacks. This allows to use row for interanl purposes only, such as to initialize it.
		/// </summary>
		/// <returns>The disposable instance - resets the selected mode upon disposal.</returns>
		IDisposable CreateInternalUpdateSession();
	}
}
