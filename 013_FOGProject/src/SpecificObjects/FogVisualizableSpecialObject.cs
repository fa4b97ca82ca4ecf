/*
 * Pairs a visual special object with the table layout that describes its data, and passes the
 * visual object's point sets through as its own visual representation.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.SpecificObjects {
    public class FogVisualizableSpecialObject : IFogVisualizableSpecialObject {
        public FogVisualizableSpecialObject(IFogVisualSpecialObject visualizableObject, IFogSpecialObjectTableLayout dataFormat) {
            VisualizableObject = visualizableObject;
            DataFormat = dataFormat;
        }

        public IFogVisualSpecialObject VisualizableObject { get; set; }
        public IFogSpecialObjectTableLayout DataFormat { get; set; }

        public IEnumerable<IVisualizablePoints> VisualRepresentation {
            // Returns null rather than throwing when no visual object is assigned.
            get { return VisualizableObject == null ?  null : VisualizableObject.VisualRepresentation; }
        }        
    }
}
