/*
 * Locates the FOG application plugin once per process. It scans this assembly's folder for
 * matching DLLs and loads those under the contract name. The one with the highest
 * ApplicationVersion is kept in a static field, and loading failures are wrapped in
 * FogApplicationLoadingException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FOG.Common.Properties;
using FOG.Common.Utilities;
using FOG.Interfaces;

namespace Fog.Application
{
    public class FogApplicationFactory : IFogApplicationFactory
    {
        private static IFogApplication m_application;

        public IFogApplication CreateApplication()
        {
            // The static cache is shared by all factory instances; a null result from an empty
            // search is not cached, so the next call searches again.
            if (m_application != null)
                return m_application;

            var errorMessage = Resources.CAN_T_LOAD_APPLICATION_CONFIG;
            try
            {
                m_application = LocateAvailableApplication();
            }
            catch (FogAbstractPluginLoaderException fogAbstractPluginLoaderException)
            {
                // The loader's message is appended to the resource text, so the caller gets both.
                errorMessage += fogAbstractPluginLoaderException.Message;
                throw new FogApplicationLoadingException(errorMessage, fogAbstractPluginLoaderException);
            }
            catch (FogApplicationLoadingException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new FogApplicationLoadingException(errorMessage, exception);
            }
            return m_application;
        }

        private static IFogApplication LocateAvailableApplication()
        {
            // Picks the newest version, e.g. 2.1 over 1.9; null when no plugin matches.
            return (from a in LocateAvailableApplications()
                    orderby a.Version.ApplicationVersion descending
                    select a).FirstOrDefault();
        }

        private static IEnumerable<IFogApplication> LocateAvailableApplications()
        {
            var pluginLoader = new FogAbstractPluginLoaderFromDirectory<IFogApplication>
            {
                DirectoryPath = Path.GetDirectoryName(typeof(FogApplicationFactory).Assembly.Location),
                AssemblyFileNameFilter = "Fog*Application.dll"
            };
            return pluginLoader.LoadByContract(AbstractApplicationDescription.EVDANIA_APPLICATION_CONTACT_NAME);
        }
    }
}
