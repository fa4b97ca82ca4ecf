/*
 * RegistrationType lists the ways a product can be registered. IProductActivationSettings gathers
 * the product, manufacturer, email, web and logo settings that activation dialogs use.
 */
namespace OBREREX.License
{
    using System.Security;
    using System.Windows.Forms;

	/// <summary>
	/// Stored as a short. Undefined is 0, so a new field of this type starts as Undefined.
	/// </summary>
	public enum RegistrationType : short
	{
		Undefined = 0,
		Email = 1,
		Online = 2
	}

	/// <summary>
	/// Settings mainly for license activation (no status check) 
	/// </summary>
	public interface IProductActivationSettings
	{
		string ProductName { get; set; }
		string ManufacturerName { get; set; }
		string ActivationEmailAddress { get; set; }
		string ActivationEmailSubject { get; set; }
		string ActivationEmailAdditionalText { get; set; }
		RegistrationType DefaultRegistrationType { get; set; }
		RegistrationType[] SupportedRegistrationTypes { get; set; }
		string WebShopUrl { get; set; }
		string WebHelpUrl { get; set; }
		string CompanyLogoFilePath { get; set; }
		int GetDefaultActivationCode();

        /// <summary>
        /// Held as a SecureString; HasCopyProtectionOnKey only reports whether one is present.
        /// </summary>
        SecureString CopyProtectionSwitchOnKey { get; set; }
        bool HasCopyProtectionOnKey { get; }

        bool CanUseOnlineActivation { get; }
        bool CanUseEmailActivation { get; }
        void ApplyKey(string key);
	}
}
