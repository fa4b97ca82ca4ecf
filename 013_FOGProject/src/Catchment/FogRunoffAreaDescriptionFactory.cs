/*
 * Abstract base that builds runoff area descriptions of type T through one CreateArea hook,
 * exposing them both typed and through the non-generic factory interface. New areas get oid -1,
 * while existing ones take the feature's OID. A subclass implements only CreateArea; the public
 * methods then fill in the element name and, for areas derived from a parent, the parent's
 * selection state and a link back to it.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.Catchment
{
    public abstract class FogRunoffAreaDescriptionFactory<T> : IFogRunoffAreaDescriptionFactory, IFogRunoffAreaDescriptionFactory<T> where T : IRunoffAreaDescription
    {
        /// <summary>
        /// Every public method calls this first and then sets properties on the result; -1 is the
        /// oid passed for areas not read from a feature.
        /// </summary>
        protected abstract T CreateArea(int oid, string id, IGeometry shape);

        public T CreateNewArea(string id, IGeometry shape, IFogElement element)
        {
            var result = CreateArea(-1, id, shape);
            result.ElementName = element.InternalName;

            return result;
        }

        /// <summary>
        /// A child area copies ElementName and Selected from its parent and keeps a reference to it
        /// in ParentArea.
        /// </summary>
        public T CreateNewArea(string id, IGeometry shape, IRunoffAreaDescription parent)
        {
            var result = CreateArea(-1, id, shape);
            result.ElementName = parent.ElementName;
            result.Selected = parent.Selected;
            result.ParentArea = parent;

            return result;
        }

        /// <summary>
        /// Full load: after creation it also reads extra values from the feature, which is cast
        /// from IFeature to IRowBuffer.
        /// </summary>
        public T CreateExistingArea(IFeature feature, string id, IGeometry shape,  IFogElement element)
        {
            var resultArea = CreateArea(feature.OID, id, shape);
            resultArea.ElementName = element.InternalName;
            resultArea.GetAdditionalValuesFromRowBuffer((IRowBuffer)feature, element);
            
            return resultArea;
        }

        /// <summary>
        /// Same as CreateExistingArea except that no extra values are read from the row.
        /// </summary>
        public T CreateLightExistingArea(IFeature feature, string id, IGeometry shape, IFogElement element)
        {
            var resultArea = CreateArea(feature.OID, id, shape);
            resultArea.ElementName = element.InternalName;
            
            return resultArea;
        }
        
        /// <summary>
        /// Each explicit interface member delegates to its typed counterpart; the cast holds
        /// because T is constrained to IRunoffAreaDescription.
        /// </summary>
        IRunoffAreaDescription IFogRunoffAreaDescriptionFactory.CreateNewArea(string id, IGeometry shape, IFogElement element)
        {
            return (IRunoffAreaDescription)CreateNewArea(id, shape, element);
        }

        IRunoffAreaDescription IFogRunoffAreaDescriptionFactory.CreateNewArea(string id, IGeometry shape, IRunoffAreaDescription parent)
        {
            return (IRunoffAreaDescription)CreateNewArea(id, shape, parent);
        }

        IRunoffAreaDescription IFogRunoffAreaDescriptionFactory.CreateExistingArea(IFeature feature, string id, IGeometry shape, IFogElement element)
        {
            return (IRunoffAreaDescription)CreateExistingArea(feature, id, shape, element);
        }

        IRunoffAreaDescription IFogRunoffAreaDescriptionFactory.CreateLightExistingArea(IFeature feature, string id, IGeometry shape, IFogElement element)
        {
            return (IRunoffAreaDescription)CreateLightExistingArea(feature, id, shape, element);
        }
    }
}
