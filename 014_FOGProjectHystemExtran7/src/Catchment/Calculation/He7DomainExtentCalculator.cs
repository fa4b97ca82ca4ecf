using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Calculation
{
    // Computes the envelope of the domain to be validated during catchment calculation.
    // This envelope must contain all the elements in the catchment including their data-layer-sets. 
    // Although the catchment structure should provide a means by which this calculation occurs, it is
    // important to ensure a too narrow data extent is not used.
    internal class He7DomainExtentCalculator
    {
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Grows an envelope from the connection point extent by each non-empty runoff layer and
        /// the catchment layer, all projected into the connection point spatial reference.
        /// </summary>
        public IEnvelope EvaluateDomainExtent()
        {
            IFogElement catchmentElement = Structure[StructureConstants.Catchments.ELEMENT_NAME];
            IFogElement connectionPointElement = Structure[StructureConstants.ConnectionPoints.ELEMENT_NAME];

            // Usually, the CPs should be included in the set of runoff
            // source layers, but we add it here to be safe.
            IEnvelope domainExtent = GetEnvelopeForIndex(connectionPointElement);
            if (domainExtent == null)
            {
                // An empty envelope still needs a spatial reference so later layers can be
                // projected into it before the union.
                domainExtent = new EnvelopeClass { SpatialReference = connectionPointElement.ESRISpatialReference };
            }

            IEnumerable<IFogElement> allSurfaceLayerSets =
                Structure.RunoffDataset.Layers.Select(siteLayer => new { siteLayer, siteLayerElement = siteLayer.Element })
                         .Where(a => a.siteLayerElement != null &&
                                     !a.siteLayerElement.IsEmpty)
                         .Select(a => a.siteLayerElement)
                         .Concat(new[] { catchmentElement });

            // The catchment element is appended last, so its extent is included even when no
            // runoff layer is usable.
            foreach (IFogElement element in allSurfaceLayerSets)
            {
                IEnvelope elementExtent = GetEnvelopeForIndex(element);
                if (!elementExtent.IsEmpty)
                {
                    // Union needs both envelopes in one spatial reference; projecting changes the
                    // element envelope in place.
                    GeometryUtils.Project(elementExtent, domainExtent.SpatialReference);
                    domainExtent.Union(elementExtent);
                }
            }

            return domainExtent;
        }

        private IEnvelope GetEnvelopeForIndex(IFogElement element)
        {
            return ((IGeoDataset)element.ESRIFeatureClass).Extent;
        }
    }
}
