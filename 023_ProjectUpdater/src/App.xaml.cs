/*
 * Runs the application's startup and shutdown around an ArcGIS runtime binding. OnStartup hooks an
 * assembly resolver and binds ArcObjects before the base startup runs, and OnExit frees the
 * licenses and unhooks the resolver. OnAssemblyResolve reloads failed requests for ESRI assemblies
 * of version 10.0 or 10.1 at the next minor version. The message helpers show boxes owned by the
 * main window where possible, and the dispatcher handler sends unhandled UI exceptions to the same
 * error box.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;

namespace ProjectUpdater
{
    public partial class App : Application
    {
        /// <summary>
        /// Set in InitializeArcObjects and stays null if the initializer can't be constructed,
        /// which OnExit checks before freeing licenses.
        /// </summary>
        private ArcObjectsInitializer m_aoInitializer;


        protected override void OnStartup(StartupEventArgs e)
        {
            try
            {
                // Hooked before binding, so ESRI assembly loads caused by the initializer can
                // already be redirected.
                AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;

                // On failure the application is already shutting down, so base.OnStartup, and with
                // it the Startup event, is skipped.
                if (!InitializeArcObjects())
                    return;

                base.OnStartup(e);
            }
            catch (Exception ex)
            {
                // FailFast ends the process at once and writes the exception text to the event
                // log, rather than letting startup go on.
                Environment.FailFast(ex.ToString());
            }
        }

        private Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            try
            {
                AssemblyName assemblyName = new AssemblyName(args.Name);

                if (IsArcGis100Assembly(assemblyName))
                {
                    assemblyName.Version = new Version(10, 1, 0, 0);
                    return Assembly.Load(assemblyName);
                }
                if (IsArcGis101Assembly(assemblyName))
                {
                    assemblyName.Version = new Version(10, 2, 0, 0);
                    return Assembly.Load(assemblyName);
                }
            }
            catch (Exception ex)
            {
                // Errors are only traced, and returning null lets the runtime raise its normal
                // load failure.
                System.Diagnostics.Trace.WriteLine(ex);
            }
            return null;
        }

        private static bool IsArcGis100Assembly(AssemblyName assemblyName)
        {
            // The name prefix is compared case-insensitively, and build and revision numbers are
            // ignored.
            return assemblyName.Name.ToUpper().StartsWith("ESRI") && assemblyName.Version.Major == 10 && assemblyName.Version.Minor == 0;
        }

        private static bool IsArcGis101Assembly(AssemblyName assemblyName)
        {
            return assemblyName.Name.ToUpper().StartsWith("ESRI") && assemblyName.Version.Major == 10 && assemblyName.Version.Minor == 1;
        }

        private bool InitializeArcObjects()
        {
            try
            {
                m_aoInitializer = new ArcObjectsInitializer();
                m_aoInitializer.InitializeAvailableArcGisLicense();
            }
            catch (ArcObjectsInitializationExcepion ex)
            {
                // Both catch paths show the message, request shutdown and return false, so
                // OnStartup stops.
                ShowCriticalException(ex);
                Shutdown();
                return false;
            }
            catch (Exception ex)
            {
                ShowCriticalException(ex);
                Shutdown();
                return false;
            }

            return true;
        }

        protected override void OnExit(ExitEventArgs e)
        {
            try
            {
                if (m_aoInitializer != null)
                    m_aoInitializer.FreeAllLicenses();
                AppDomain.CurrentDomain.AssemblyResolve -= OnAssemblyResolve;
                base.OnExit(e);
            }
            catch (Exception ex)
            {
                Environment.FailFast(ex.ToString());
            }
        }

        private void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                ShowCriticalException(e.Exception);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
            // Marking the exception handled keeps the application running after the error box,
            // even when showing the box itself failed.
            e.Handled = true;
        }

        public void ShowCriticalException(Exception ex)
        {
            // Before the main window exists, for example during the startup binding, the box is
            // shown without an owner.
            if (MainWindow != null)
                System.Windows.MessageBox.Show(MainWindow, ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            else
                System.Windows.MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public void ShowWarningException(Exception ex)
        {
            System.Windows.MessageBox.Show(MainWindow, ex.Message, "Warning", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public void ShowInfoMessage(string message)
        {
            System.Windows.MessageBox.Show(MainWindow, message, "Info", MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
