using System;
using System.Collections.Generic;

namespace FOG.Interfaces
{
	/// <summary>
	/// Represents a time series table.
	/// </summary>
public interface IFOGSpecificObjectTable
{
	/// <summary>
	/// Gets or sets the document status flag (0 or 1).
	/// </summary>
	bool IsUpdate
	{
		// Change flag for the table.
		get;
		set;
	}
	
	/// <summary>
	/// Gets a flag that determines whether the tables contains any points.
	/// </summary>
	bool IsEmpty
	{
		get;
	}

	/// <summary>
	/// Creates and returns a clone of the current table.
	/// </summary>
	IFOGSpecificObjectTable Clone();

	/// <summary>
	/// Gets or sets the number of points in table.
	/// </summary>
	int ColumnCount
	{
		// ColumnCount can be set, while RowCount is read-only and follows the data.
		get;set;
	}
	
	/// <summary>
	/// Gets the number of points in table.
	/// </summary>
	int RowCount
	{
		get;
	}

	/// <summary>
	/// Gets the time series data entry with specified index.
	/// </summary>
	/// <param name="index">Index of the time series data entry to get.</param>
	double[] Get(int index);

    /// <summary>
    /// Gets values of two columns
    /// </summary>
    /// <param name="index1">1-st column</param>
    /// <param name="index2">2-nd column</param>
	IList<double[]> GetRowValuesForColumns(int index1, int index2);

	/// <summary>
	/// Gets list with all values from two first columns.
	/// </summary>
	IList<double[]> GetRowValuesForFirstColumns();

    /// <summary>
	/// Sets the time series data entry at specified index.
	/// </summary>
	/// <param name="index">Index of the time series data entry to set.</param>
	/// <param name="value">New values for the time series data entry</param>
	void Set(int index, double[] value);

	/// <summary>
	/// Adds a new entry to the table.
	/// </summary>
	/// <param name="values">New values for the time series data entry</param>
	void Add(double[] values);

	/// <summary>
	/// Adds a set of new enties to the table.
	/// </summary>
	/// <param name="table">Table containing entries to add.</param>
	void Add(IFOGSpecificObjectTable table);

	/// <summary>
	/// Inserts a new entry at specified index into the table.
	/// </summary>
	/// <param name="index">Index where to insert the new entry.</param>
	/// <param name="values">New values for the time series data entry</param>
	void Insert(int index, double[] values);

	/// <summary>
	/// Moves a time series data entry with specified index in the table.
	/// </summary>
	/// <param name="index">Index of the time series data entry.</param>
	void MoveUp(int index);

	/// <summary>
	/// Moves a time series data entry with specified index in the table.
	/// </summary>
	/// <param name="index">Index of the time series data entry.</param>
	void MoveDown(int index);

	/// <summary>
	/// Deletes a time series data entry with specified from the table.
	/// </summary>
	/// <param name="index">Index of time series data entry to delete.</param>
	bool Delete(int index);

	/// <summary>
	/// Deletes all time series data entries in the table.
	/// </summary>
	void Clear();

	/// <summary>
	/// Checks the table contents and returns the result.
	/// </summary>
	bool Validate();
}
}
