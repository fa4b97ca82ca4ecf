/*
 * Tests check how the graph controls' coordinate primitives map values between physical units and
 * device pixels, using 2D and 1D view ports, and how 1D domains grow and zoom. Most tests use
 * small extents whose results can be worked out by hand. Where a port is changed in place by
 * zooming or widening, the test compares it with a new port built directly on the expected extent.
 * This checks the resulting mapping without looking at internal fields.
 */
using System.Drawing;
using FOG.Common;
using FOG.GraphControls.CoordinatePrimitive;
using FOG.Interfaces;
using Xunit;

namespace FOG.Tests.GraphControls
{
    public class CoordinateTests
    {
        [Fact]
        public void The_2d_view_port_maps_the_physical_port_onto_its_device_rectangle_with_y_upwards_and_back()
        {
            // Physical port: x from 100, width 50; y from 10, height 5. Device rectangle: left 40,
            // top 20, 200 by 100 pixels. That gives 200/50 = 4 pixels per unit in x and 100/5 = 20
            // pixels per unit in y.
            var viewPort = new ViewPort2D(new Domain2D(100, 10, 50, 5), new Rectangle(40, 20, 200, 100));
            viewPort.PhysicalPort = new Domain2D(100, 10, 50, 5);

            // y points upwards, so the physical minimum (100, 10) lands at the bottom-left pixel
            // (40, 20 + 100), and the maximum (150, 15) lands at the top-right pixel (240, 20).
            Assert.Equal(new Point(40, 120), viewPort.ConvertToDevice(100, 10));
            Assert.Equal(new Point(240, 20), viewPort.ConvertToDevice(150, 15));
            // Converting back: x = 100 + (140 - 40) / 4 = 125, and y = 10 + (120 - 70) / 20 =
            // 12.5.
            IPoint2D back = viewPort.ConvertToPhysical(new Point(140, 70));
            Assert.Equal(125, back.X, 6);
            Assert.Equal(12.5, back.Y, 6);
            // One physical unit upwards is 20 pixels, negative because device y grows downwards.
            Assert.Equal(-20, viewPort.ConvertToDeviceIntervalY(1));
        }

        [Fact]
        public void A_new_2d_view_port_maps_its_ports_before_any_port_is_assigned()
        {
            var viewPort = new ViewPort2D(new Domain2D(100, 10, 50, 5), new Rectangle(40, 20, 200, 100));

            Assert.Equal(new Point(240, 20), viewPort.ConvertToDevice(150, 15));
            Assert.Equal(125, viewPort.ConvertToPhysical(new Point(140, 70)).X, 6);
            // The parameterless port is only checked at one point: it sends (50, 50) to the same
            // pixel.
            Assert.Equal(new Point(50, 50), new ViewPort2D().ConvertToDevice(50, 50));
        }

        [Fact]
        public void A_zoomed_2d_view_port_converts_like_one_built_on_the_zoomed_port()
        {
            var device = new Rectangle(0, 0, 200, 100);
            var viewPort = new ViewPort2D(new Domain2D(0, 0, 100, 100), device);

            // Zoom(2) doubles the 0..100 extent around its centre 50, giving -50..150 in both
            // axes.
            Assert.True(viewPort.Zoom(2));
            var zoomed = new ViewPort2D(new Domain2D(-50, -50, 200, 200), device);
            Assert.Equal(zoomed.ConvertToDevice(50, 50), viewPort.ConvertToDevice(50, 50));

            // ZoomIn makes the given domain the shown extent.
            Assert.True(viewPort.ZoomIn(new Domain2D(10, 20, 40, 30)));
            var zoomedIn = new ViewPort2D(new Domain2D(10, 20, 40, 30), device);
            Assert.Equal(zoomedIn.ConvertToDevice(30, 35), viewPort.ConvertToDevice(30, 35));
        }

        [Fact]
        public void A_2d_view_port_widened_by_a_point_converts_like_one_built_on_the_wider_port()
        {
            var device = new Rectangle(0, 0, 200, 100);
            var viewPort = new ViewPort2D(new Domain2D(0, 0, 100, 100), device);

            // Adding the point (300, 400) stretches the 0..100 square to 0..300 by 0..400.
            viewPort.AddToVisiblePort(new Point2D(300, 400));

            var widened = new ViewPort2D(new Domain2D(0, 0, 300, 400), device);
            Assert.Equal(widened.ConvertToDevice(150, 200), viewPort.ConvertToDevice(150, 200));
        }

        [Fact]
        public void A_reverse_1d_view_port_puts_the_physical_minimum_at_the_far_end_of_the_device_interval()
        {
            // The physical range 0..100 is shown over 400 pixels starting at 10, which is 4 pixels
            // per unit, with the direction reversed.
            var viewPort = new ViewPort1D(0, 100, 10, 400, TypeViewPortDirection.Reverse);

            Assert.Equal(410, viewPort.ConvertToDevice(0));
            Assert.Equal(10, viewPort.ConvertToDevice(100));
            // Reversed: 100 - (110 - 10) / 4 = 75.
            Assert.Equal(75, viewPort.ConvertToPhysical(110), 6);
            Assert.Equal(-40, viewPort.ConvertToDeviceInterval(10));
        }

        [Fact]
        public void An_empty_domain_takes_the_first_value_united_with_it_and_then_grows()
        {
            var domain = new Domain1D();

            // Uniting two empty domains leaves the result empty; the first real value then sets
            // both ends.
            domain.UnionWith(new Domain1D());
            Assert.True(domain.IsEmpty);
            domain.UnionWith(5);
            domain.UnionWith(new Domain1D(-3, 2));

            Assert.Equal(-3, domain.MinX);
            Assert.Equal(5, domain.MaxX);
            Assert.True(domain.Contains(0));
        }

        [Fact]
        public void Zooming_out_into_a_part_shows_the_former_interval_over_that_part()
        {
            var domain = new Domain1D(0, 100);

            // The second argument is read as a size here: the part 25..75 is half of 0..100, so
            // the extent doubles to 200 and the minimum becomes 0 - 25 × 2 = -50.
            Assert.True(domain.ZoomOut(new Domain1D(25, 50)));

            Assert.Equal(-50, domain.MinX, 6);
            Assert.Equal(200, domain.SizeX, 6);
            // A part of size zero is refused and the call returns false.
            Assert.False(domain.ZoomOut(new Domain1D(10, 0)));
        }
    
        [Fact]
        public void A_view_port_never_shows_less_than_a_millimetre_across()
        {
            var viewPort = new ViewPort2D(new Domain2D(0, 0, 10, 10), new Rectangle(0, 0, 100, 100));

            // A width of 0.0001 is raised to 0.002 while the minimum stays at 5. The height of 3
            // is above that floor and is kept.
            viewPort.PhysicalPort = new Domain2D(5, 5, 0.0001, 3);

            Assert.Equal(0.002, viewPort.PhysicalPort.SizeX, 9);
            Assert.Equal(3, viewPort.PhysicalPort.SizeY, 9);
            Assert.Equal(5, viewPort.PhysicalPort.MinX, 9);
        }
    }
}
