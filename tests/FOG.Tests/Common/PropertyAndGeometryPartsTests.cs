/*
 * Covers the extension that raises PropertyChanging and PropertyChanged around a setter, and the
 * splitting of a multipart polygon into single-part polygons.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Utilities;
using Xunit;

namespace FOG.Tests.Common
{
    public class PropertyAndGeometryPartsTests
    {
        private class Item : INotifyPropertyChanged, INotifyPropertyChanging
        {
            private string m_name;
            public event PropertyChangedEventHandler PropertyChanged;
            public event PropertyChangingEventHandler PropertyChanging;

            public string Name
            {
                get { return m_name; }
                // SetPropertyValue receives both event handlers, the new value, an expression from
                // which the event name "Name" is taken, and a setter that stores the value.
                set { PropertyChanged.SetPropertyValue(PropertyChanging, value, () => Name, v => m_name = v); }
            }
        }

        [Fact]
        public void Setting_a_property_raises_both_events_only_when_the_value_changes()
        {
            var item = new Item();
            var events = new List<string>();
            // The changing handler records whether the sender is the item. The changed handler
            // reads Name, so the value has to be stored before PropertyChanged fires.
            item.PropertyChanging += (s, e) => events.Add("changing " + e.PropertyName + " " + (s == item));
            item.PropertyChanged += (s, e) => events.Add("changed " + e.PropertyName + " " + item.Name);

            item.Name = "A";
            // Setting the same value again must raise neither event, so only one pair is recorded.
            item.Name = "A";

            Assert.Equal(new[] { "changing Name True", "changed Name A" }, events);
        }

        [Fact]
        public void A_polygon_of_two_outer_rings_splits_into_two_polygons()
        {
            IPolygon first = GeometryUtils.CreatePolygon(null, GeometryUtils.CreatePointAsIs(0, 0), GeometryUtils.CreatePointAsIs(0, 1),
                                                         GeometryUtils.CreatePointAsIs(1, 1), GeometryUtils.CreatePointAsIs(1, 0));
            IPolygon second = GeometryUtils.CreatePolygon(null, GeometryUtils.CreatePointAsIs(5, 5), GeometryUtils.CreatePointAsIs(5, 6),
                                                          GeometryUtils.CreatePointAsIs(6, 6), GeometryUtils.CreatePointAsIs(6, 5));
            // The union of two disjoint unit squares is one polygon with two outer rings.
            // Splitting gives one polygon per ring, each of area 1.
            IGeometry both = first.GetUnion(second);

            var parts = both.SplitMultipartGeometry().ToList();

            Assert.Equal(2, parts.Count);
            Assert.All(parts, part => Assert.Equal(1d, ((IArea)part).Area, 6));
        }
    }
}
