using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace FOG.License
{
	public static class RegistryUtilities
	{
		public const string INSTALL_PATH_VALUE = "Install path";

		/// <summary>
		/// This method is used to get a specific value named valueName
		/// under a certain registry hive on key path.
		/// </summary>
		/// <param name="regHive"></param>
		/// <param name="path"></param>
		/// <param name="valueName"></param>
		/// <returns></returns>
		public static object GetValue(RegistryHive regHive, string path, string valueName)
		{
			try
			{
				RegistryKey pRegKey;

				switch (regHive)
				{
					case RegistryHive.ClassesRoot:
						pRegKey = Registry.ClassesRoot;
						break;
					case RegistryHive.CurrentConfig:
						pRegKey = Registry.CurrentConfig;
						break;
					case RegistryHive.CurrentUser:
						pRegKey = Registry.CurrentUser;
						break;
					case RegistryHive.LocalMachine:
						pRegKey = Registry.LocalMachine;
						break;
					case RegistryHive.Users:
						pRegKey = Registry.Users;
						break;
					default:
						pRegKey = null;
						break;
				}
				if (pRegKey == null)
					return null;

				//Get each address seperately and set the sub key to the last part
				// of the path
				var addr = path.Split("\\".ToCharArray());
				RegistryKey subKey = pRegKey;
				for (int i = 0; i < addr.Length; i++)
				{
					if (!string.IsNullOrEmpty(addr[i]))
					{
						// Keys are opened read-only. A missing segment stops the walk and returns
						// null.
						subKey = subKey.OpenSubKey(addr[i]);
						if (subKey == null)
							return null;
					}
				}

				return subKey.GetValue(valueName);
			}
			catch (Exception)
			{
			}

			return null;
		}

		/// <summary>
		/// This method is used to set a specific valueName value of 
		/// a certain registry hive on key path.
		/// </summary>
		/// <param name="regHive"></param>
		/// <param name="path"></param>
		/// <param name="valueName"></param>
		/// <param name="value"></param>		
		public static bool SetValue(RegistryHive regHive, string path, string valueName, object value)
		{
			try
			{
				RegistryKey pRegKey;

				switch (regHive)
				{
					case RegistryHive.ClassesRoot:
						pRegKey = Registry.ClassesRoot;
						break;
					case RegistryHive.CurrentConfig:
						pRegKey = Registry.CurrentConfig;
						break;
					case RegistryHive.CurrentUser:
						pRegKey = Registry.CurrentUser;
						break;
					case RegistryHive.LocalMachine:
						pRegKey = Registry.LocalMachine;
						break;
					case RegistryHive.Users:
						pRegKey = Registry.Users;
						break;
					default:
						pRegKey = null;
						break;
				}
				if (pRegKey == null)
					return false;

				//Get each address seperately and set the sub key to the last part
				// of the path
				var addr = path.Split("\\".ToCharArray());
				RegistryKey subKey = pRegKey;
				for (int i = 0; i < addr.Length; i++)
				{
					if (!string.IsNullOrEmpty(addr[i]))
					{
						// Get another sub key to move down in the registry tree.
						RegistryKey tKey = subKey.OpenSubKey(addr[i], true);
						// If the sub key is not exitsting then try to create it		
						if (tKey == null)
						{
							//Try creating the sub key
							subKey.CreateSubKey(addr[i]);
							// Get the new sub key to move down in the registry tree
							tKey = subKey.OpenSubKey(addr[i], true);
						}
						subKey = tKey;
					}
				}

				// The registry value kind is inferred from the runtime type of value.
				subKey.SetValue(valueName, value);

				return true;
			}
			catch (Exception)
			{
			}

			return false;
		}
	}
}
