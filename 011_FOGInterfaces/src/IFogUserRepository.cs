/*
 * Manages users by name: it adds, removes, lists and fetches them, logs one on or off, and exposes
 * CurrentUser and LastUserName.
 */
namespace FOG.Interfaces
{
	/// <summary>
	/// Summary description for IFogUserRepository.
	/// </summary>
	public interface IFogUserRepository
	{
        IFogUser CurrentUser { get; }

        string LastUserName { get; }

        IFogUser GetUser(string userName);

        bool AddUser(string userName);

        void RemoveUser(string userName);

		string[] GetAllUserNames();

        bool Logon(string userName);

        void Logoff();
	}
}
