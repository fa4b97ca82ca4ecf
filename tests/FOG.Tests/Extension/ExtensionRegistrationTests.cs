/*
 * Starts a host holding one extension assembly, "008" alone or "010" together with the assemblies
 * it loads. It reflects over that assembly's public, concrete classes that carry a Guid attribute,
 * have a parameterless constructor and have a COM registration function somewhere in their class
 * chain. Each such class must be known to the host's registrar and, depending on the interface it
 * implements, be in the matching component category and show up as a bar, dockable window, started
 * extension or created command. Shortfalls are collected so one run lists every unoffered class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using ArcMap;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;
using Xunit;

namespace FOG.Tests.Extension
{
    public class ExtensionRegistrationTests
    {
        [Theory]
        [InlineData("008")]
        [InlineData("010")]
        public void The_host_offers_every_command_tool_menu_toolbar_and_window_the_extension_part_registers(string partNumber)
        {
            // 010 joins the host with the parts below it, as the host finds them beside it.
            Assembly extensionBase = typeof(FOG.Extension.Base.AboutCommand).Assembly;
            // Part 008 is the extension base assembly itself; 010 adds the base and the result
            // viewer assembly to the host as well.
            Assembly part = partNumber == "008" ? extensionBase : typeof(Fog.HystemExtran.Extension.FogHeExtension).Assembly;
            Host host = Host.Create(null, partNumber == "008" ? new[] { part }
                : new[] { part, extensionBase, typeof(FOG.Project.HystemExtran7.Results.TimeSerieViewer.He7ViewerManagerWindow).Assembly });
            // Dialogs the start or a command's creation opens are closed by the hidden window.
            HiddenWindow window = HiddenWindow.TryCreate(host.Application, new System.IO.StringWriter());
            host.StartExtensions(false);

            // Every class of the part that carries a registration function in its class chain.
            List<Type> registering = part.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && t.IsPublic && Attribute.IsDefined(t, typeof(GuidAttribute), false)
                    && t.GetConstructor(Type.EmptyTypes) != null && HasRegisterFunction(t))
                .ToList();
            // Guards against a filter that matches nothing and would let the test pass with no
            // checks.
            Assert.NotEmpty(registering);
            // Registration failures of other assemblies loaded into the host do not fail this
            // case.
            Assert.DoesNotContain(host.Registrar.Failures, f => f.Type.Assembly == part);

            var missing = new List<string>();
            foreach (Type type in registering)
            {
                ComClass comClass = host.Registrar.Find(type.GUID);
                if (comClass == null) { missing.Add(type.FullName + " (not registered)"); continue; }

                // The branch order decides which check applies: bars and menus, dockable windows
                // and extensions are tested before ICommand. A class implementing none of these
                // only needs to appear in some category.
                if (typeof(IToolBarDef).IsAssignableFrom(type) || typeof(IMenuDef).IsAssignableFrom(type))
                {
                    // A toolbar or menu may be registered either as a command bar or among the
                    // commands.
                    if (!ComponentCategories.ClassesOf(nameof(MxCommandBars)).Contains(type.GUID)
                        && !ComponentCategories.ClassesOf(nameof(MxCommands)).Contains(type.GUID))
                        missing.Add(type.FullName + " (no command bar category)");
                    else if (host.Application.HostCommandBars.Find(comClass.ClsidText) == null)
                        missing.Add(type.FullName + " (no bar)");
                }
                else if (typeof(IDockableWindowDef).IsAssignableFrom(type))
                {
                    if (!ComponentCategories.ClassesOf(nameof(MxDockableWindows)).Contains(type.GUID))
                        missing.Add(type.FullName + " (not in MxDockableWindows)");
                    else if (host.Application.GetDockableWindow(new UIDClass { Value = comClass.ClsidText }) == null)
                        missing.Add(type.FullName + " (no window)");
                }
                else if (typeof(IExtension).IsAssignableFrom(type))
                {
                    if (!ComponentCategories.ClassesOf(nameof(MxExtension)).Contains(type.GUID))
                        missing.Add(type.FullName + " (not in MxExtension)");
                    else if (!host.Application.Extensions.Cast<IExtension>().Any(e => e.GetType() == type))
                        missing.Add(type.FullName + " (not started)");
                }
                else if (!typeof(ICommand).IsAssignableFrom(type))
                {
                    // Property pages and the like: the host finds them in their category.
                    if (!ComponentCategories.Entries.Any(e => e.Clsid == type.GUID))
                        missing.Add(type.FullName + " (in no category)");
                }
                else
                {
                    // EnsureCommand creates the command on demand; its creation error message, if
                    // any, goes into the missing entry.
                    var item = host.Application.HostCommandBars.Find(comClass.ClsidText) as HostCommandItem;
                    if (!ComponentCategories.ClassesOf(nameof(MxCommands)).Contains(type.GUID))
                        missing.Add(type.FullName + " (not in MxCommands)");
                    else if (item == null || item.EnsureCommand() == null || item.CreationError != null)
                        missing.Add(type.FullName + " (not created: " + item?.CreationError?.Message + ")");
                }
            }
            // Disposed before the final assertion, so a failing list still releases the window.
            window?.Dispose();
            Assert.Empty(missing);
        }

        /// <summary>
        /// Walks from the type up through its base types. DeclaredOnly makes each level report just
        /// its own static methods, so a registration function declared on a base class counts for
        /// every derived class. Returns false after passing System.Object.
        /// </summary>
        private static bool HasRegisterFunction(Type type)
        {
            for (Type current = type; current != null; current = current.BaseType)
            {
                if (current.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly)
                    .Any(m => m.IsDefined(typeof(ComRegisterFunctionAttribute), false)))
                    return true;
            }
            return false;
        }
    }
}
