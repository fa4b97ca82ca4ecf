/*
 * Gives entities a default Id of -1 and, when CheckId runs, replaces it with a negative
 * placeholder drawn from a counter shared by every instance.
 */
using Evdania.Extran.Database;
using Evdania.BaseStructures;
using Evdania.BaseStructures.Base;

namespace Evdania.Business.Framework
{
	public abstract class DatabaseEntity : BaseEntity
	{
		private int id = -1; 

		[DBModel("int")]
		[ResultOutput("int")]
		public override int Id
		{
			get 
			{
				return id;
			}

			set 
			{
				id = value;
			}
		}

		private static int nextId = -2;
		/// <summary>
		/// Starting from -2, the first call yields -3, the next -4.
		/// </summary>
		private static int GetNextId()
		{
			System.Threading.Interlocked.Decrement(ref nextId);
			return nextId;
		}

		public static int NextDBId
		{
		  get
		  {
		    return nextId;
		  }
		  set
		  {
		    nextId = value;
		  }
		}

		protected override void CheckId()
		{
			if (id == -1)
			{
				id = GetNextId();
			}
		}


		public virtual void FillFromDB(DirectDatabase db)
		{
		}



	}
}
