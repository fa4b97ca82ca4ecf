/*
 * Derives version data once at construction. ArcMapVersion comes from the ESRI framework assembly,
 * and FullApplicationVersion from the assembly holding this class, which also seeds
 * ApplicationVersion. Derived types may then replace ApplicationVersion and supply update checks.
 */
using System;
using System.Reflection;
using ESRI.ArcGIS.Framework;
using FOG.Interfaces;

namespace Fog.Application
{
    public abstract class FogApplicationVersion : IFogApplicationVersion
    {
        private string m_mainApplicationReleaseVersionName;

        protected FogApplicationVersion()
        {
            DeriveArcMapVersion();
            DeriveFullApplicationVersion();
            ApplicationVersion = FullApplicationVersion;
            IsStrictProjectVersionValidation = true;
        }

        private void DeriveArcMapVersion()
        {
            var arcMapAssembly = new AssemblyName(typeof(IApplication).Assembly.FullName);
            ArcMapVersion = arcMapAssembly.Version;
        }

        private void DeriveFullApplicationVersion()
        {
            // GetExecutingAssembly yields the assembly containing this class, not that of the
            // derived type.
            Assembly currentAssembly = Assembly.GetExecutingAssembly();
            FullApplicationVersion = currentAssembly.GetName().Version;

            // A major part of 0 is treated as an underivable version and aborts construction.
            if (FullApplicationVersion.Major == 0)
                throw new Exception("Can't derive version values");
        }

        public abstract void CheckForApplicationUpdates();

        #region Properties
        
        public Version FullApplicationVersion { get; protected set; }
        public Version ApplicationVersion { get; protected set;}
        public string MainApplicationReleaseVersionName
        {
            get
            {
                Version version = ApplicationVersion;
                if (version == null)
                    return string.Empty;

                if (string.IsNullOrEmpty(m_mainApplicationReleaseVersionName))
                    m_mainApplicationReleaseVersionName = $"{version.Major}." + $"{version.Minor}";
                return m_mainApplicationReleaseVersionName;
                
            }
        }
        public Version ArcMapVersion { get; private set;}
        public bool IsStrictProjectVersionValidation { get; protected set;}

        #endregion
    }
}
