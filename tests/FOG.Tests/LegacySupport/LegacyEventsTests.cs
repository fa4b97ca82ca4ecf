/*
 * Exercises the legacy extension's event factory on a host started in-process with only that
 * extension's assembly. Each test starts the host through StartExtension and asks the factory for
 * an emitter bound to a document, a view or a feature class. It subscribes a recording consumer,
 * raises events on the host, then disposes or re-targets the emitter and raises one more event.
 * The consumers append a short label per callback to Seen, so each assertion checks the exact
 * order of calls and that nothing arrives once the emitter is disposed or moved.
 */
using System.Collections.Generic;
using ArcMap;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Fog.LegacySupport.Extension;
using Fog.LegacySupport.Intefaces;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using Xunit;

namespace FOG.Tests.LegacySupport
{
    public class LegacyEventsTests
    {
        /// <summary>
        /// Looks the extension up by its full type name after StartExtensions, so the emitters come
        /// from the instance the host started; the cast fails if something else is registered under
        /// that name.
        /// </summary>
        private static IFogLegacyExtension StartExtension(out Host host)
        {
            host = Host.Create(null, new[] { typeof(FogLegacyExtension).Assembly });
            host.StartExtensions(false);
            return (IFogLegacyExtension)host.Application.FindExtensionByName("Fog.LegacySupport.Extension.FogLegacyExtension");
        }

        [Fact]
        public void The_document_emitter_hands_the_host_documents_events_and_the_consumers_close_answer_on()
        {
            Host host;
            IFogLegacyExtension extension = StartExtension(out host);
            var consumer = new DocumentConsumer { KeepOpen = true };
            IFogDocumentEventsEmitter emitter = extension.EventFactory.CreateDocumentEventsEmitter(host.Application.Document);
            emitter.Subscribe(consumer);

            host.Application.MxDocument.RaiseNewDocument();
            host.Application.MxDocument.RaiseOpenDocument();
            // The consumer's KeepOpen is true, so the true returned here shows that the consumer's
            // BeforeCloseDocument answer reaches the host.
            bool kept = host.Application.MxDocument.RaiseBeforeCloseDocument();
            host.Application.MxDocument.RaiseCloseDocument();
            // The second RaiseNewDocument after Dispose must add nothing, which is why Seen holds
            // exactly four labels ending in "close".
            emitter.Dispose();
            host.Application.MxDocument.RaiseNewDocument();

            Assert.True(kept);
            Assert.Equal(new[] { "new", "open", "before close", "close" }, consumer.Seen);
        }

        [Fact]
        public void The_active_view_emitter_follows_the_view_of_the_document_it_is_moved_to()
        {
            Host host;
            IFogLegacyExtension extension = StartExtension(out host);
            var consumer = new ViewConsumer();
            // The view is taken before the emitter exists, so the same view object keeps raising
            // events after ChangeDocument(null) has moved the emitter away from it.
            IActiveView view = host.Application.MxDocument.ActiveView;
            IFogActiveViewEventsEmitter emitter = extension.EventFactory.CreateActiveViewEventsEmitter(host.Application.Document);
            emitter.Subscribe(consumer);

            view.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
            ((IActiveViewEvents)view).SelectionChanged();
            // Moving the emitter to a null document detaches it from this view, so the geography
            // refresh below is not recorded and only the GeoSelection phase appears in the
            // expected labels.
            emitter.ChangeDocument(null);
            view.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, null);
            emitter.Dispose();

            Assert.Equal(new[] { "refreshed " + esriViewDrawPhase.esriViewGeoSelection, "selection" }, consumer.Seen);
        }

        [Fact]
        public void A_consumer_that_throws_on_a_created_feature_keeps_the_feature_and_hears_the_later_edits()
        {
            Host host;
            IFogLegacyExtension extension = StartExtension(out host);
            IWorkspace workspace = WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory().CreateNewScratchWorkspace();
            IFeatureClass points = GdbUtils.CreateFeatureClass(workspace, "Points", esriGeometryType.esriGeometryPoint, null);
            var consumer = new ClassConsumer();
            IFogObjectClassEventsEmitter emitter = extension.EventFactory.CreateObjectClassEventsEmitter(points);
            emitter.Subscribe(consumer);

            // Store on the new feature triggers OnCreate, which throws; the later change and
            // delete still produce labels with the same OID, so the emitter kept delivering to the
            // consumer.
            IFeature feature = points.CreateFeature();
            feature.Shape = GeometryUtils.CreatePointAsIs(1, 1);
            feature.Store();
            feature.Shape = GeometryUtils.CreatePointAsIs(2, 2);
            feature.Store();
            feature.Delete();
            emitter.Dispose();
            // Stored after Dispose, this feature gets no "create" label; it is also the one
            // FeatureCount finds, since the first feature was deleted.
            points.CreateFeature().Store();

            Assert.Equal(new[] { "create " + feature.OID, "change " + feature.OID, "delete " + feature.OID }, consumer.Seen);
            Assert.Equal(1, points.FeatureCount(null));
        }

        /// <summary>
        /// OnCreate adds its label before throwing, so the failed call is still visible in Seen.
        /// </summary>
        private sealed class ClassConsumer : IFogObjectClassEventsConsumer
        {
            public readonly List<string> Seen = new List<string>();

            public void OnCreate(IObject objectInvolved)
            {
                Seen.Add("create " + objectInvolved.OID);
                throw new System.InvalidOperationException("consumer failed");
            }
            public void OnChange(IObject objectInvolved) => Seen.Add("change " + objectInvolved.OID);
            public void OnDelete(IObject objectInvolved) => Seen.Add("delete " + objectInvolved.OID);
        }

        private sealed class DocumentConsumer : IFogDocumentEventsConsumer
        {
            public readonly List<string> Seen = new List<string>();
            /// <summary>
            /// Whatever this holds is what BeforeCloseDocument hands back to the host.
            /// </summary>
            public bool KeepOpen;

            public void NewDocument() => Seen.Add("new");
            public void OpenDocument() => Seen.Add("open");
            public void CloseDocument() => Seen.Add("close");
            public bool BeforeCloseDocument()
            {
                Seen.Add("before close");
                return KeepOpen;
            }
            public void ActiveViewChanged() => Seen.Add("view");
            public void SaveDocument() => Seen.Add("save");
        }

        private sealed class ViewConsumer : IFogActiveViewEventsConsumer
        {
            public readonly List<string> Seen = new List<string>();

            public void AfterDraw(IDisplay display, esriViewDrawPhase phase) { }
            public void ViewRefreshed(IActiveView view, esriViewDrawPhase phase, object data, IEnvelope envelope) => Seen.Add("refreshed " + phase);
            public void FocusMapChanged() => Seen.Add("focus");
            public void SelectionChanged() => Seen.Add("selection");
        }
    }
}
