// Stand-in for the licence library (LicProtector): the interface of its protector object, with the
// members the program calls.
using System;

namespace LicProtector
{
    public interface ILicProtectorDLL500
    {
        bool CheckSysdateChanged { get; set; }
        bool TamperDetection { get; set; }
        bool CheckLicChanged { get; set; }
        int SecurityLevel { get; set; }
        bool LicenceTampered { get; }
        bool SysdateChanged { get; }

        LicenseProtectorStatus PrepareAdvanced(string filePath, string readKey);
        LicenseProtectorStatus ValidateEx(string moduleName, string userName, bool showMessage, ref string returnValue);
        LicenseProtectorStatus ValidatesYes(string moduleName);
        string GetErrorMessage(LicenseProtectorStatus errorCode);
        void StopConcurrentUsage(string moduleName, string userName, bool allSessions);
        void Quit();
        LicenseProtectorStatus ShowLicViewer();

        bool IsKeyValid(string key);
        int GetKeyCopyProtectionType(string key);
        int GetKeyType(string key);
        int GetKeyActivation(string key);
        string GetKeyInstcode(string key);
        LicenseProtectorStatus ApplyInvisibleKey(string key);
        LicenseProtectorStatus ApplyActivationKey(string key);

        string GetInstCode(LPCopyProtectDLL500 item);
        string GetMailActivatorBlock(string serialNumber, string projectName, string userName, string email,
            string moduleId, string company, string street, string zip, string city, string country,
            string phone, string fax, string department, string title, string firstName, string lastName,
            string userDefined1, string userDefined2, string userDefined3, string userDefined4,
            string userDefined5, bool newsletter, bool contactByPhone, bool contactByMail, bool contactByFax,
            string comment, string language, bool includeInstallationCodes);

        void SetLanguage(string language);
        string GetCustomer();
        LicenseProtectorStatus SetVal(string moduleName, string token, string value);
        string GetVal(string moduleName, string token);
        void SetRegisterHelp(string helpFile, string registerTopic, string viewerTopic, string activationTopic,
            string keyTopic, string serialTopic, string errorTopic);
        string ModuleName(string moduleName);
        int NoOfDays(string moduleName);
        DateTime ExpiredOn(string moduleName);
    }
}
