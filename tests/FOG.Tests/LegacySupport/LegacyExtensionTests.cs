/*
 * Starts the host with only the legacy extension's assembly and checks the extension it loads. Its
 * class id must be in both the MxExtension and GxExtensions component categories, and the host
 * must report no problems. The editor emitter from its event factory must relay one full edit
 * session to a recording consumer and go silent after Dispose. Its attribute index updater must
 * leave a table's indexes with the same count, name, field and uniqueness after a batch update.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ArcMap;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Fog.LegacySupport.Extension;
using Fog.LegacySupport.Intefaces;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using Xunit;

namespace FOG.Tests.LegacySupport
{
    public class LegacyExtensionTests
    {
        /// <summary>
        /// Creates and starts a new host for each test; callers look the extension up afterwards by
        /// its full type name.
        /// </summary>
        private static Host StartHost()
        {
            Host host = Host.Create(null, new[] { typeof(FogLegacyExtension).Assembly });
            host.StartExtensions(false);
            return host;
        }

        [Fact]
        public void The_host_registers_and_starts_the_legacy_extension()
        {
            Host host = StartHost();

            Guid clsid = typeof(FogLegacyExtension).GUID;
            Assert.Contains(clsid, ComponentCategories.ClassesOf(nameof(MxExtension)));
            Assert.Contains(clsid, ComponentCategories.ClassesOf(nameof(GxExtensions)));
            Assert.IsType<FogLegacyExtension>(host.Application.FindExtensionByName("Fog.LegacySupport.Extension.FogLegacyExtension"));
            // An empty Problems list is the check that starting the extensions reported nothing.
            Assert.Empty(host.Problems);
        }

        [Fact]
        public void The_extensions_editor_emitter_hands_the_host_editors_edits_to_its_consumer()
        {
            Host host = StartHost();
            var extension = (IFogLegacyExtension)host.Application.FindExtensionByName("Fog.LegacySupport.Extension.FogLegacyExtension");
            // The editor is found by its extension name on the same host, so the emitter listens
            // to the editor that the edits below go through.
            var editor = (IEditor)host.Application.FindExtensionByName("ESRI Object Editor");
            IWorkspace workspace = WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory().CreateNewScratchWorkspace();
            IFeatureClass points = GdbUtils.CreateFeatureClass(workspace, "Points", esriGeometryType.esriGeometryPoint, null);
            var consumer = new EditorConsumer();

            IFogEditorEventsEmitter emitter = extension.EventFactory.CreateEditorEventsEmitter(editor);
            emitter.Subscribe(consumer);
            // Subscribing before StartEditing puts "start editing" first; create, change and
            // delete fall inside one operation, so they appear between "start operation" and
            // "before stop operation".
            editor.StartEditing(workspace);
            editor.StartOperation();
            // The expected labels use OID 1, the first id this new scratch feature class hands
            // out.
            IFeature feature = points.CreateFeature();
            feature.Shape = GeometryUtils.CreatePointAsIs(1, 1);
            feature.Store();
            feature.Shape = GeometryUtils.CreatePointAsIs(2, 2);
            feature.Store();
            feature.Delete();
            editor.StopOperation("Edit");
            // Stopping with save set to true yields "before stop editing True", then "save edits",
            // then "stop editing True", in that order.
            editor.StopEditing(true);
            emitter.Dispose();
            // This second session runs after Dispose and is stopped without saving; the expected
            // list has no "False" labels, showing the consumer no longer hears the editor.
            editor.StartEditing(workspace);
            editor.StopEditing(false);

            Assert.Equal(new[]
            {
                "start editing", "start operation", "create 1", "change 1", "delete 1", "before stop operation", "stop operation",
                "before stop editing True", "save edits", "stop editing True",
            }, consumer.Seen);
        }

        [Fact]
        public void The_extensions_index_updater_rebuilds_the_attribute_indexes_of_every_table()
        {
            Host host = StartHost();
            var extension = (IFogLegacyExtension)host.Application.FindExtensionByName("Fog.LegacySupport.Extension.FogLegacyExtension");
            IWorkspace workspace = WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory().CreateNewScratchWorkspace();
            IFeatureClass manholes = GdbUtils.CreateFeatureClass(workspace, "Manholes", esriGeometryType.esriGeometryPoint, null,
                new[] { GdbUtils.CreateField("NAME", "NAME", esriFieldType.esriFieldTypeString, 20) });
            // Builds a unique one-field index IX_NAME on NAME and records the index count, so
            // after the update the test can check that no index was added or lost and that IX_NAME
            // still covers NAME and is unique.
            IFieldsEdit indexFields = new FieldsClass();
            indexFields.AddField(manholes.Fields.get_Field(manholes.FindField("NAME")));
            IIndexEdit index = new IndexClass();
            index.Name_2 = "IX_NAME";
            index.Fields_2 = indexFields;
            index.IsUnique_2 = true;
            manholes.AddIndex((IIndex)index);
            int indexCount = manholes.Indexes.IndexCount;

            // BatchUpdate is given the whole workspace rather than one class, and Manholes is
            // reached through it.
            extension.ProjectUpdaterFactory.CreateAttributeIndexUpdater().BatchUpdate(workspace);

            Assert.Equal(indexCount, manholes.Indexes.IndexCount);
            int found;
            // FindIndex writes the index position into found, which get_Index then reads.
            manholes.Indexes.FindIndex("IX_NAME", out found);
            IIndex rebuilt = manholes.Indexes.get_Index(found);
            Assert.Equal("NAME", rebuilt.Fields.get_Field(0).Name);
            Assert.True(rebuilt.IsUnique);
        }

        private sealed class EditorConsumer : IFogEditorEventsConsumer
        {
            public readonly List<string> Seen = new List<string>();

            public void OnUndo() => Seen.Add("undo");
            public void OnRedo() => Seen.Add("redo");
            public void OnSelectionChanged() => Seen.Add("selection");
            public void OnStartEditing() => Seen.Add("start editing");
            public void BeforeStopEditing(bool save) => Seen.Add("before stop editing " + save);
            public void OnStopEditing(bool save) => Seen.Add("stop editing " + save);
            public void OnSaveEdits() => Seen.Add("save edits");
            public void OnChangeFeature(IObject involvedObject) => Seen.Add("change " + involvedObject.OID);
            public void OnCreateFeature(IObject involvedObject) => Seen.Add("create " + involvedObject.OID);
            public void OnDeleteFeature(IObject involvedObject) => Seen.Add("delete " + involvedObject.OID);
            public void OnStartOperation() => Seen.Add("start operation");
            public void BeforeStopOperation() => Seen.Add("before stop operation");
            public void OnStopOperation() => Seen.Add("stop operation");
            public void OnAbortOperation() => Seen.Add("abort");
        }
    }
}
