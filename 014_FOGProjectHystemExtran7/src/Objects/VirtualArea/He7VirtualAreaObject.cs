/*
 * Defines the editable object for one virtual area. It registers the name, virtual-location flag
 * and origin-catchment link properties, supplies the edit control, and keeps the shape in step
 * with the area value. Setting either the hectare model-area property or ModelArea redraws the
 * geometry as a circle of that area around its current centroid, before the base class stores the
 * value.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.SiteAreas;
using FOG.Project.Structure;
using FOG.Project.GUI;

namespace FOG.Project.HystemExtran7.Objects.VirtualArea
{
	class He7VirtualAreaObject : He7SiteAreaRunoffSourceWithModelAreaObject
	{
		#region Constructor
		public He7VirtualAreaObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
			: base(parentGroup, feature, objectGroup, project)
		{
			Initialize();
		}
       
        #endregion

		#region Overrides
		protected override void InitializeProperties()
		{
            AddProperty(new InternalProperty("Name", FogObjectPropertyType.String));
            AddProperty(new InternalProperty("VirtualLocation", FogObjectPropertyType.Boolean));
            AddProperty(new SecondaryKeyProperty("OriginCatchment", FogObjectPropertyType.String, "Catchment", "CatchmentID"));
            base.InitializeProperties();
		}

        protected override IFogObjectControl InstantiateControl()
        {
            return new He7VirtualAreaControl(this, Group.GroupName, Group.GroupFactory);
        }

		public override void SetValueNoValidation(string valueName, object value)
		{
			// Redrawing happens only when the new value differs from the current one.
			if (!CommonUtils.AreObjectsEqual(GetValue(valueName), value))
			{
				if (valueName == MODEL_AREA_HECATARES_VIRUTAL_PROPERTY)
				{
					// Null counts as zero. For example, 2.5 ha gives 25000 m².
					double valueInSqm = (double?)value ?? 0d;
					double areaInSqm = valueInSqm * 10000d;
					SetArea(areaInSqm);
				}
                else if (valueName == "ModelArea")    //always is sqm
                {
                    double areaInSqm = (double?)value ?? 0d;    //m²
                    SetArea(areaInSqm);
                } 
			}

			base.SetValueNoValidation(valueName, value);
		}

        private void SetArea(double areaInSqm)
		{
			// Geometry that is not an area is left unchanged. Areas below 1 m², including zero,
			// yield a 1 m² circle.
			if (Geometry is ESRI.ArcGIS.Geometry.IArea)
			{
				ESRI.ArcGIS.Geometry.IPoint p = ((ESRI.ArcGIS.Geometry.IArea)Geometry).Centroid;

				this.Geometry = GeometryUtils.CreateCircleForArea(System.Math.Max(areaInSqm, 1d), p);
			}
		}
		#endregion
    }
}
