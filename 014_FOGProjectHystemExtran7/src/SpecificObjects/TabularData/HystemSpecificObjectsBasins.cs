/*
 * Defines the basin-surface table type for HystemExtran7: a dataset, an item, a row point of
 * height and surface, and the value list that holds those points. The dataset fixes its type and
 * layout before it initializes its items, and makes a He7BasinSurfaceItem for each new row. The
 * item uses itself as the value list's formatter, so values it formats are rounded to three
 * decimals. It plots each point at height plus OwnerBottomLevel. Points raise change notification
 * only when a field actually changes, and map to ESRI points as X = height and Y = surface.
 */
using sr = FOG.Project.Objects.Row;
using basic = FOG.Project.HystemExtran7.SpecificObjects.TabularData.Basin;

namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData
{
    internal class He7BasinSurfaceDataset : He7TabularDataDataset
    {
        public He7BasinSurfaceDataset(Interfaces.IFogStructure structure, He7TabularDataWorkspace workspace) : base(structure, workspace)
        {
            // The type and its He7BasinSurfaceFormat layout must be assigned before the next call,
            // which reads DatasetType.Code.
            DatasetType = new He7TabularDataItemType(TabularDataTypes.BasinSurface)
                              {TableLayout = new basic.He7BasinSurfaceFormat(structure)};
            IntializeItemsForSubtype();
        }

        protected override Interfaces.IFogDatabaseTableBasedSpecialItem CreateNewItem(Interfaces.IFogRow newItemFogRow)
        {
            return new He7BasinSurfaceItem(newItemFogRow);
        }

    }

	internal sealed class He7BasinSurfaceItem : He7TableBasedSpecialItem, IHe7BasinTabularDataItem
	{
		public He7BasinSurfaceItem(Interfaces.IFogRow row) : base(row)
		{
			SortItemsByFirstCoordinate = true;
		}

        public He7BasinSurfaceItem(ESRI.ArcGIS.Geodatabase.IRowBuffer esriRow, Interfaces.IFogElement element) : base(esriRow, element)
        {
            SortItemsByFirstCoordinate = true;
        }

        public override System.Collections.Generic.IEnumerable<Interfaces.IVisualizablePoints> VisualRepresentation
        {
            get
            {
                // Heights are relative to the owner's bottom level. For example, height 1.5 with
                // OwnerBottomLevel 100.0 is drawn at 101.5, with the surface as the second value.
                var repr = CreateOrdinaryRepresentation<IHe7BasinSurfaceTabularPoint>(
                    point => (point.Height + OwnerBottomLevel),
                    point => point.Surface);
                return new Interfaces.IVisualizablePoints[] { repr };
            }
        }

        protected override Interfaces.ITableValues InstantiateAndConnectTableValues(Interfaces.IFogDoubleFormater formater)
        {
            // The item itself is passed as the formatter, so its three-decimal ConvertToValidValue
            // applies to the values. Subscribing to Modified routes table edits to
            // OnTableModified.
            var toRet = new He7BasinSurfaceTabularValues(this);
            toRet.Modified += OnTableModified;
            return toRet;
        }

        protected override void UpdateTableAssociatedParameters()
		{
        }

        /// <summary>
        /// Defaults to 0, which leaves heights unshifted in VisualRepresentation until it is set.
        /// </summary>
        public double OwnerBottomLevel { get; set; }

        public override double ConvertToValidValue(double value)
        {
            // Math.Round rounds midpoints to even. For example, 2.34567 becomes 2.346.
            return System.Math.Round(value, 3);
        }
	}

    internal sealed partial class He7BasinSurfaceTabularPoint
    {
        private double m_height;
        private double m_surface;
        public double Height
        {
            get
            {
                return m_height;
            }
            set
            {
                // Assigning an equal value returns early, so OnChanged fires only on a real
                // change. The comparison is exact double equality.
                if (m_height == value)
                {
                    return;
                }
                m_height = value;
                OnChanged();
            }
        }
        public double Surface
        {
            get
            {
                return m_surface;
            }
            set
            {
                if (m_surface == value)
                {
                    return;
                }
                m_surface = value;
                OnChanged();
            }
        }
    }

    internal sealed partial class He7BasinSurfaceTabularPoint : FOG.Project.SpecificObjects.TabularData.FogSpecialTablePoint, IHe7BasinSurfaceTabularPoint
    {
        public override FOG.Interfaces.IFogSpecialTablePoint Clone()
        {
            return new He7BasinSurfaceTabularPoint { Height = Height, Surface = Surface };
        }

        public override FOG.Interfaces.IFogSpecialTablePoint CloneAndFormat(FOG.Interfaces.IFogDoubleFormater formatter)
        {
            return new He7BasinSurfaceTabularPoint {
                Height = formatter.ConvertToValidValue(Height), 
                Surface = formatter.ConvertToValidValue(Surface)
            };
        }
        public override ESRI.ArcGIS.esriSystem.WKSPointZ ToEsriPoint()
        {
            // Z is always 0, because only the two table values are carried.
            return new ESRI.ArcGIS.esriSystem.WKSPointZ { X = Height, Y = Surface, Z = 0 };
        }

        public override void FromEsriPoint(ESRI.ArcGIS.esriSystem.WKSPointZ point, FOG.Interfaces.IFogDoubleFormater formatter)
        {
            // Both coordinates pass through the formatter, so values read back are rounded the
            // formatter's way.
            Height = formatter.ConvertToValidValue(point.X);
            Surface = formatter.ConvertToValidValue(point.Y);
        }

        public override bool Equals(object obj)
        {
            // The is test already fails for null, so null returns false here.
            if (!(obj is IHe7BasinSurfaceTabularPoint) || (obj == null))
            {
                return false;
            }
            var pt = (IHe7BasinSurfaceTabularPoint)obj;
            // Exact double comparison, so 1.0 and 1.0000001 are different points. Equal points
            // give equal XOR hashes below.
            return (pt.Surface == Surface) && (pt.Height == Height);
        }

        public override int GetHashCode()
        {
            return Height.GetHashCode() ^ Surface.GetHashCode();
        }

    }
    internal class He7BasinSurfaceTabularValues : FOG.Project.SpecificObjects.TabularData.FogSpecialTableValues<IHe7BasinSurfaceTabularPoint>
    {
        public He7BasinSurfaceTabularValues(Interfaces.IFogDoubleFormater formater) : base(formater)
        {
            // Gives the base value list a concrete point instance of the basin-surface type.
            TablePointPrototype = new He7BasinSurfaceTabularPoint();
        }
    }

}
