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
        [Fact]
        public void The_host_offers_every_command_tool_menu_toolbar_and_window_the_extension_part_registers()
        {
            Assembly part = typeof(FOG.Extension.Base.AboutCommand).Assembly;
            Host host = Host.Create(null, new[] { part });
            host.StartExtensions(false);

            // Every class of the part that carries a registration function in its class chain.
            List<Type> registering = part.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && t.IsPublic && Attribute.IsDefined(t, typeof(GuidAttribute), false)
                    && t.GetConstructor(Type.EmptyTypes) != null && HasRegisterFunction(t))
                .ToList();
            Assert.NotEmpty(registering);
            Assert.DoesNotContain(host.Registrar.Failures, f => f.Type.Assembly == part);

            var missing = new List<string>();
            foreach (Type type in registering)
            {
                ComClass comClass = host.Registrar.Find(type.GUID);
                if (comClass == null) { missing.Add(type.FullName + " (not registered)"); continue; }

                if (typeof(IToolBarDef).IsAssignableFrom(type) || typeof(IMenuDef).IsAssignableFrom(type))
                {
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
                else
                {
                    var item = host.Application.HostCommandBars.Find(comClass.ClsidText) as HostCommandItem;
                    if (!ComponentCategories.ClassesOf(nameof(MxCommands)).Contains(type.GUID))
                        missing.Add(type.FullName + " (not in MxCommands)");
                    else if (item == null || item.EnsureCommand() == null || item.CreationError != null)
                        missing.Add(type.FullName + " (not created: " + item?.CreationError?.Message + ")");
                }
            }
            Assert.Empty(missing);
        }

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
