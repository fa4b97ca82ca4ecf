namespace FOG.Interfaces
{
/// <summary>
/// Ties a form element to the database table behind it.
/// </summary>
public interface IFOGDialogElement
{
	/// <summary>
	/// Gets the name of database table
	/// </summary>
	string TableName
	{
		get;
	}

	/// <summary>
	/// Gets type of dialog element (an element of the form)
	/// </summary>
	fogDialogTypeElement TypeElement
	{
		get;
	}
}
}
