/*
 * Extends the base close-all-windows command so that the window type implementing
 * IHe7NativeResultViewer is exempted, in addition to the exceptions returned by the base class.
 */
using Fog.Extension.ProjectManagement;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ProjectManagement
{
    /// <summary>
    /// This command action closes all currently opened dockable windows.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.ProjectManagement.CloseAllWindowsCommand")]
    [Guid("123b478e-989d-4c65-8795-c014bd818c69")]
    public sealed class CloseAllWindowsCommand : Fog.Extension.ProjectManagement.CloseAllWindowsCommand
    {
        public CloseAllWindowsCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_ProjectManagement_CloseAllWindowsCommand";
        }

        protected override HashSet<Type> GetExceptionalDockableWindowTypes(IFogApplication fogApplication)
        {
            // Starts from the base class's set and adds to it, so the inherited exceptions are
            // kept.
            HashSet<Type> result = base.GetExceptionalDockableWindowTypes(fogApplication);
            // The cast to IDockableWindows is unchecked and throws if the extension environment
            // does not implement it.
            Type nativeResultViewer = ((IDockableWindows)fogApplication.ExtensionEnvironment).GetImplementatingType<IHe7NativeResultViewer>();
            // HashSet.Add ignores the type if it is already in the set.
            result.Add(nativeResultViewer);
            return result;
        }
    }
}
