namespace FOG.Project.ProjectManagement.Update
{
    using ESRI.ArcGIS.Framework;
    using ESRI.ArcGIS.esriSystem;
    using FOG.Interfaces;
    using Fog.LegacySupport.Intefaces;
    using System;

    public class FogLegacyProjectUpdateFactory
    {
        IFogLegacyProjectUpdaterFactory m_legacyProjectUpdaterFactory;

        public FogLegacyProjectUpdateFactory(IApplication application)
        {
            Initialize(application);
        }

        private void Initialize(IApplication application)
        {
            UID extensionCLSID = new UIDClass { Value = "{F3B0AF79-94A3-46CA-A738-905BA0815382}" };

            // The legacy extension is looked up by this fixed CLSID, so it must be loaded in the
            // host application before this factory is built.
            IExtension foundExtension = application.FindExtensionByCLSID(extensionCLSID);

            if (foundExtension == null)
            {
                throw new InvalidOperationException("No legacy extension is found");
            }

            // Checked before the cast so a wrong extension type fails with a clear message instead
            // of an invalid cast.
            if (!(foundExtension is IFogLegacyExtension))
            {
                throw new InvalidOperationException("Legacy extension must implement IFogLegacyExtension");
            }
            //// Clr type cast is needed here, because COM interop does not handle modules referenced by assemblies, marked as strong named.
            var legacyExt = (IFogLegacyExtension)(object)foundExtension;
            m_legacyProjectUpdaterFactory = legacyExt.ProjectUpdaterFactory;
            // Construction fails unless a usable factory is obtained, so every created instance
            // can delegate without null checks.
            if (m_legacyProjectUpdaterFactory == null)
            {
                throw new InvalidOperationException("Legacy extension does not provide not null project updater factory");
            }
        }

        /// <summary>
        /// Creates attribute index updater.
        /// </summary>
        public IAttributeIndicesUpdater CreateAttributeIndexUpdater()
        {
            // Each call delegates to the legacy extension's factory.
            return m_legacyProjectUpdaterFactory.CreateAttributeIndexUpdater();
        }
    }

    /// <summary>
    /// FOG legacy project updater factory provider.
    /// </summary>
    public class FogLegacyProjectUpdateFactoryProvider
    {
        private static FogLegacyProjectUpdateFactoryProvider m_default;

        /// <summary>
        /// Access to default instance of provider.
        /// </summary>
        public static FogLegacyProjectUpdateFactoryProvider Default
        {
            get
            {
                // Lazy creation without locking; concurrent first access from several threads
                // could create more than one instance.
                if (m_default == null)
                {
                    m_default = new FogLegacyProjectUpdateFactoryProvider();
                }
                return m_default;
            }
        }
        private FogLegacyProjectUpdateFactoryProvider()
        {
        }
        /// <summary>
        /// Updater factory.
        /// </summary>
        public FogLegacyProjectUpdateFactory UpdaterFactory { get; private set; }

        /// <summary>
        /// Initializes updater factory with values needed for creation of updaters.
        /// </summary>
        public void InitializeUpdaterFactory(FogLegacyProjectUpdateFactory eventEmitterFactory)
        {
            // Overwrites any earlier factory; passing null clears it.
            UpdaterFactory = eventEmitterFactory;
        }
    }
}
