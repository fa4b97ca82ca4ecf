// Stand-in for the licence library (LicProtector): its protector object. The protected licence file
// format can't be read here, so the stand-in always refuses: preparing a file fails, every module is
// refused, no key is valid or applied and no value can be set.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace LicProtector
{
    public class LicProtectorDLL500Class : ILicProtectorDLL500
    {
        private const int INSTALLATION_CODE_LENGTH = 16;

        /// <summary>
        /// Status of the last PrepareAdvanced; no file was prepared until then.
        /// </summary>
        private LicenseProtectorStatus m_fileStatus = LicenseProtectorStatus.lpNoLicFileAccess;

        private string m_licenseFilePath;
        private string m_language = "en";

        public bool CheckSysdateChanged { get; set; }
        public bool TamperDetection { get; set; }
        public bool CheckLicChanged { get; set; }
        public int SecurityLevel { get; set; }

        /// <summary>
        /// Nothing is read, so nothing can be found tampered.
        /// </summary>
        public bool LicenceTampered => false;
        public bool SysdateChanged => false;

        /// <summary>
        /// A missing file can't be accessed; an existing one is not a licence file the stand-in can read.
        /// </summary>
        public LicenseProtectorStatus PrepareAdvanced(string filePath, string readKey)
        {
            m_licenseFilePath = filePath;
            m_fileStatus = string.IsNullOrEmpty(filePath) || !File.Exists(filePath)
                ? LicenseProtectorStatus.lpNoLicFileAccess
                : LicenseProtectorStatus.lpInvalidLicFile;
            return m_fileStatus;
        }

        public LicenseProtectorStatus ValidateEx(string moduleName, string userName, bool showMessage, ref string returnValue)
        {
            returnValue = GetErrorMessage(m_fileStatus);
            return m_fileStatus;
        }

        public LicenseProtectorStatus ValidatesYes(string moduleName)
        {
            return m_fileStatus;
        }

        public string GetErrorMessage(LicenseProtectorStatus errorCode)
        {
            switch (errorCode)
            {
                case LicenseProtectorStatus.ok:
                    return "No error.";
                case LicenseProtectorStatus.lpNoLicFileAccess:
                    return "The licence file can't be accessed: " + (m_licenseFilePath ?? string.Empty);
                case LicenseProtectorStatus.lpKeyNotReadable:
                    return "The key can't be read.";
                case LicenseProtectorStatus.lpInvalidLicFile:
                    return "The licence file is not valid: " + (m_licenseFilePath ?? string.Empty);
                default:
                    return "Licence error " + (int)errorCode + ".";
            }
        }

        /// <summary>
        /// No concurrent seat is ever taken, so there is none to give back.
        /// </summary>
        public void StopConcurrentUsage(string moduleName, string userName, bool allSessions)
        {
        }

        /// <summary>
        /// Ends the session: the prepared file is forgotten.
        /// </summary>
        public void Quit()
        {
            m_licenseFilePath = null;
            m_fileStatus = LicenseProtectorStatus.lpNoLicFileAccess;
        }

        /// <summary>
        /// There is no readable licence to show.
        /// </summary>
        public LicenseProtectorStatus ShowLicViewer()
        {
            return m_fileStatus;
        }

        public bool IsKeyValid(string key)
        {
            return false;
        }

        /// <summary>
        /// -1: the key can't be read, so it has no copy protection type, key type or activation.
        /// </summary>
        public int GetKeyCopyProtectionType(string key)
        {
            return -1;
        }

        public int GetKeyType(string key)
        {
            return -1;
        }

        public int GetKeyActivation(string key)
        {
            return -1;
        }

        public string GetKeyInstcode(string key)
        {
            return string.Empty;
        }

        public LicenseProtectorStatus ApplyInvisibleKey(string key)
        {
            return LicenseProtectorStatus.lpKeyNotReadable;
        }

        public LicenseProtectorStatus ApplyActivationKey(string key)
        {
            return LicenseProtectorStatus.lpKeyNotReadable;
        }

        /// <summary>
        /// The installation code names this machine and the item: a hash of both, in groups of four.
        /// </summary>
        public string GetInstCode(LPCopyProtectDLL500 item)
        {
            byte[] hash;
            using (var sha = SHA1.Create())
            {
                hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + (int)item));
            }
            var code = new StringBuilder();
            for (int i = 0; i < INSTALLATION_CODE_LENGTH / 2; i++)
            {
                if (i > 0 && i % 2 == 0)
                    code.Append('-');
                code.Append(hash[i].ToString("X2"));
            }
            return code.ToString();
        }

        /// <summary>
        /// The block lists the given values one a line, name and value, leaving out the empty ones;
        /// the installation codes follow when asked for.
        /// </summary>
        public string GetMailActivatorBlock(string serialNumber, string projectName, string userName, string email,
            string moduleId, string company, string street, string zip, string city, string country,
            string phone, string fax, string department, string title, string firstName, string lastName,
            string userDefined1, string userDefined2, string userDefined3, string userDefined4,
            string userDefined5, bool newsletter, bool contactByPhone, bool contactByMail, bool contactByFax,
            string comment, string language, bool includeInstallationCodes)
        {
            var block = new StringBuilder();
            block.AppendLine("[Activation]");
            AppendValue(block, "Serial", serialNumber);
            AppendValue(block, "Project", projectName);
            AppendValue(block, "User", userName);
            AppendValue(block, "Email", email);
            AppendValue(block, "Module", moduleId);
            AppendValue(block, "Company", company);
            AppendValue(block, "Street", street);
            AppendValue(block, "Zip", zip);
            AppendValue(block, "City", city);
            AppendValue(block, "Country", country);
            AppendValue(block, "Phone", phone);
            AppendValue(block, "Fax", fax);
            AppendValue(block, "Department", department);
            AppendValue(block, "Title", title);
            AppendValue(block, "FirstName", firstName);
            AppendValue(block, "LastName", lastName);
            AppendValue(block, "User1", userDefined1);
            AppendValue(block, "User2", userDefined2);
            AppendValue(block, "User3", userDefined3);
            AppendValue(block, "User4", userDefined4);
            AppendValue(block, "User5", userDefined5);
            AppendValue(block, "Comment", comment);
            AppendValue(block, "Language", string.IsNullOrEmpty(language) ? m_language : language);
            if (includeInstallationCodes)
                AppendValue(block, "InstCode", GetInstCode(LPCopyProtectDLL500.Product));
            block.Append("[End]");
            return block.ToString();
        }

        private static void AppendValue(StringBuilder block, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
                block.Append(name).Append('=').AppendLine(value);
        }

        public void SetLanguage(string language)
        {
            m_language = language;
        }

        /// <summary>
        /// No licence is read, so there is no customer.
        /// </summary>
        public string GetCustomer()
        {
            return string.Empty;
        }

        /// <summary>
        /// Values live in the licence file, which can't be written: the file's status is the answer.
        /// </summary>
        public LicenseProtectorStatus SetVal(string moduleName, string token, string value)
        {
            return m_fileStatus;
        }

        public string GetVal(string moduleName, string token)
        {
            return string.Empty;
        }

        /// <summary>
        /// The stand-in has no help to bind.
        /// </summary>
        public void SetRegisterHelp(string helpFile, string registerTopic, string viewerTopic, string activationTopic,
            string keyTopic, string serialTopic, string errorTopic)
        {
        }

        /// <summary>
        /// Empty: no module is in a file that can't be read.
        /// </summary>
        public string ModuleName(string moduleName)
        {
            return string.Empty;
        }

        public int NoOfDays(string moduleName)
        {
            return 0;
        }

        public DateTime ExpiredOn(string moduleName)
        {
            return DateTime.MinValue;
        }
    }
}
