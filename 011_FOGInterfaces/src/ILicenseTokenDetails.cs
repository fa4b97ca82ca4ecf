/*
 * Read-only flags that tell whether a token is user-deactivated, tampered or expired.
 */
namespace FOG.Interfaces
{
    public interface ILicenseTokenDetails
    {
        bool IsUserDeactivated { get;}

        bool IsTampered { get;}

        bool IsExpired { get;}
    }
}
