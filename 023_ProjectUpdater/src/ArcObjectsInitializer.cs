/*
 * Binds the process to an installed ArcGIS runtime and releases it again. The public class
 * forwards both calls to a private implementation, and ArcObjectsInitializerImpl10 is the only one
 * constructed. It binds to Desktop or else Engine, creates the AoInitialize COM object and binds a
 * license, and FreeAllLicenses shuts that object down and releases it. Binding failures surface as
 * ArcObjectsInitializationExcepion, which App catches to show the message and shut down.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS;
using ESRI.ArcGIS.esriSystem;
using ProjectUpdater.Properties;

namespace ProjectUpdater
{
    internal class ArcObjectsInitializer
    {
        private readonly ArcObjectsInitializerImpl m_implementation;

        public ArcObjectsInitializer()
        {
            m_implementation = new ArcObjectsInitializerImpl10();
        }

        public void InitializeAvailableArcGisLicense()
        {
            m_implementation.InitializeAvailableArcGisLicense();
        }

        public void FreeAllLicenses()
        {
            m_implementation.FreeAllLicenses();
        }

        private abstract class ArcObjectsInitializerImpl
        {
            /// <summary>
            /// Created in Bind and released and nulled in FreeAllLicenses.
            /// </summary>
            protected IAoInitialize m_initializer;

            public abstract void InitializeAvailableArcGisLicense();

            public virtual void FreeAllLicenses()
            {
                // Releasing and then nulling makes a repeated call, or a call before
                // initialization, do nothing.
                if (m_initializer != null)
                    Marshal.ReleaseComObject(m_initializer);
                m_initializer = null;
            }
        }

        private class ArcObjectsInitializerImpl10 : ArcObjectsInitializerImpl
        {
            public override void InitializeAvailableArcGisLicense()
            {
                BindToProduct();
            }

            private void BindToProduct()
            {
                try
                {
                    // Bind runs first, and if it throws, no license binding is attempted.
                    Bind();
                    BindToProductArcGis10();
                }
                catch (Exception e)
                {
                    // The wrapper keeps the caught message but passes on the caught exception's
                    // own inner exception.
                    throw new ArcObjectsInitializationExcepion(e.Message, e.InnerException);
                }
            }

            private void BindToProductArcGis10()
            {
                RuntimeManager.BindLicense(ProductCode.EngineOrDesktop);
            }

            private void Bind()
            {
                // Desktop is tried first, and Engine only when the Desktop bind fails.
                if (!RuntimeManager.Bind(ProductCode.Desktop))
                    if (!RuntimeManager.Bind(ProductCode.Engine))
                        throw new ArcObjectsInitializationExcepion(Resources.CAN_T_BIND_TO_ARC_GIS);
                m_initializer = new AoInitializeClass();
            }

            public override void FreeAllLicenses()
            {
                // Shutdown runs before the base class releases the COM reference, while that
                // reference is still valid.
                m_initializer?.Shutdown();
                base.FreeAllLicenses();
            }
        }
    }

    [System.Serializable]
    class ArcObjectsInitializationExcepion : System.Exception
    {
        public ArcObjectsInitializationExcepion(string messsage)
            : base(messsage)
        {
        }

        public ArcObjectsInitializationExcepion(string messsage, System.Exception innerEx)
            : base(messsage, innerEx)
        {
        }
    }
}
