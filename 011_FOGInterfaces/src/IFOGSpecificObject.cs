namespace FOG.Interfaces
{
public interface IFOGSpecificObject:IDistinguishable
{
	/// <summary>
	/// Gets document status flag
	/// </summary>
	bool IsAdd
	{
		// IsAdd, IsUpdate and IsDelete are change flags that decide what is saved.
		get;
		set;
	}

	/// <summary>
	/// Gets document status flag
	/// </summary>
	bool IsUpdate
	{
		get;
		set;
	}

	/// <summary>
	/// Gets document status flag
	/// </summary>
	bool IsDelete
	{
		get;
		set;
	}

	/// <summary>
	/// Gets or sets the unique identifier
	/// </summary>
	int OID
	{
		get;
		set;
	}

	/// <summary>
	/// Gets or sets the COM guid 
	/// </summary>
	string GUID
	{
		get;
		set;
	}

	/// <summary>
	/// Gets or sets the object ID
	/// </summary>
	new string ID
	{
		// Hides the get-only ID of IDistinguishable and adds a setter.
		get;
		set;
	}

	/// <summary>
	/// Gets or sets the object Description
	/// </summary>
	string Description
	{
		get;
		set;
	}

	/// <summary>
	/// Gets read-only status of this object
	/// </summary>
	bool ReadOnly
	{
		get;
		set;
	}

	/// <summary>
	/// Gets or sets TIMESERIES rendering type
	/// <br>0 - basic TimeSeries;</br>
	/// <br>Others - customized types</br>
	/// </summary>
	short RenderingType
	{
		// Rendering type code. 0 means a basic time series.
		get;
		set;
	}

	/// <summary>
	/// Gets the SpecificObjectType object
	/// </summary>
	IFOGSpecificObjectType TypeObject
	{
		get;
	}

	/// <summary>
	/// Gets the Table object associated with the object
	/// </summary>
	IFOGSpecificObjectTable Table
	{
		get;
	}
	/// <summary>
	/// Накопленные данные
	/// </summary>
	IFOGSetOfTabData2D SetOfTabData2D{get;}
}
}
