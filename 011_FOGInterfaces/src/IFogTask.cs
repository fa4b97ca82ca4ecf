/*
 * Describes a task with a settable type, ID and caption. It also gives read-only access to its
 * simple, complex and array property collections and to its SubTasks.
 */
namespace FOG.Interfaces
{
	/// <summary>
	/// Summary description for IFogTask.
	/// </summary>
	public interface IFogTask
	{
		IFOGTasks SubTasks
		{
			get;
		}

		string TaskType
		{
			get;
			set;
		}

		string ID
		{
			get;
			set;
		}

		string Caption
		{
			get;
			set;
		}

		IFOGSimpleProperties SimpleProperties
		{
			get;
		}

		IFOGComplexProperties ComplexProperties
		{
			get;
		}

		IFOGArrayProperties ArrayProperties
		{
			get;
		}
	}
}
