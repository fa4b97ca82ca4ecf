/*
 * Builds a cross-section view from five child areas: background, mark lines, two axes and the
 * drawing area. On each resize it splits its bounds into a 2x2 grid using the axes' required
 * widths and gives every child its cell. After layout, the viewport's device port follows the draw
 * area, and its physical port is enlarged in one direction so both ports have the same aspect
 * ratio, keeping X and Y at equal scale. Axis marks are then regenerated and copied to both axes.
 * Assigning Settings disposes the previous settings and pushes the new parts to every child.
 */
using System.Drawing;
using FOG.GraphControls.AxisArea;
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using FOG.GraphControls.Settings;
using FOG.Common;
using FOG.GraphControls.CoordinatePrimitive;

namespace FOG.GraphControls.WorkArea
{
    internal sealed class CrossSectionWorkArea : CrossSectionArea
    {
        private ICrossSectionWorkAreaSetting m_settings;

        public CrossSectionWorkArea()
        {
            BackgroundMarkLines = new BackgroundMarkLinesArea();
            AxisX = new Axis(TypeAxis.Horizontal);
            AxisY = new Axis(TypeAxis.Vertical);
            DrawArea = new CrossSectionDrawArea();
            Backgroung = new CrossSectionBackgroundArea();

            AddGraphArea(Backgroung);
            AddGraphArea(BackgroundMarkLines);
            AddGraphArea(AxisX);
            AddGraphArea(AxisY);
            AddGraphArea(DrawArea);

            // Asks the base class to resize the sub areas before drawing, so layout, ports and
            // marks are refreshed.
            m_resizeSubAreaBeforeDraw = true;
        }

        private void SetAxises(ISimpleDrawer simpleDrawer, Font fontX, Font fontY)
        {
            // Without a viewport no marks are generated, and the axes keep their previous mark
            // arrays.
            if (m_viewPort == null) return;
            // Marks are generated from the drawer, both axis fonts and both units, and are then
            // read back from the viewport's four mark arrays.
            m_viewPort.GenerateMarks(simpleDrawer, fontX, fontY, AxisX.Unit, AxisY.Unit);
            if (AxisX != null)
                AxisX.ArrayMarks = ViewPort.AxisMarkX;
            if (AxisY != null)
                AxisY.ArrayMarks = ViewPort.AxisMarkY;
            if (AxisX != null)
                AxisX.ArraySignedMarks = ViewPort.SignedAxisMarkX;
            if (AxisY != null)
                AxisY.ArraySignedMarks = ViewPort.SignedAxisMarkY;
        }

        public void ZoomToFullExtent()
        {
            IDomain2D extent = CalculateDataExtent();
            // An empty device port first gets a 100x100 size, so the ratio correction below has a
            // real shape to work with instead of returning the data extent unchanged.
            if (ViewPort.DevicePort.IsEmpty)
                NormalizeDeviceViewPort(ViewPort, new Rectangle(0, 0, 100, 100));
            extent = GetPhysicalPortWithConstrains(extent);
            ZoomToPhysicalExtent(ViewPort, extent);
        }

        protected override IDomain2D GetPhysicalPortWithConstrains(IDomain2D physicalPortExtent)
        {
            Rectangle devicePort = ViewPort.DevicePort;
            // A zero or negative device size returns the extent unchanged, which also keeps the
            // ratio below from dividing by zero.
            if (devicePort.Width <= 0 || devicePort.Height <= 0) return physicalPortExtent;
            double realPortRatio = (double)devicePort.Width / (double)devicePort.Height;
            double physPortRatio = physicalPortExtent.SizeX / physicalPortExtent.SizeY;
            if (realPortRatio == physPortRatio) return physicalPortExtent;
            // Example: a 200x100 device gives ratio 2 and a 10x10 extent gives ratio 1, so SizeX
            // becomes 10*2=20 and MinX moves left by (20-10)/2=5, keeping the data centred.
            if (realPortRatio > physPortRatio)
            {
                double newSizeX = physicalPortExtent.SizeY * realPortRatio;
                return new Domain2D(physicalPortExtent.MinX - ((newSizeX-physicalPortExtent.SizeX)/2), physicalPortExtent.MinY, newSizeX, physicalPortExtent.SizeY);
            } else {
                // Example: a 100x200 device gives ratio 0.5, so a 10x10 extent gets SizeY
                // 10/0.5=20 and MinY lowered by 5; for positive sizes the extent is only enlarged,
                // never cropped.
                double newSizeY = physicalPortExtent.SizeX / realPortRatio;
                double newMinY = physicalPortExtent.MinY - ((newSizeY - physicalPortExtent.SizeY) / 2);
                return new Domain2D(physicalPortExtent.MinX, newMinY, physicalPortExtent.SizeX, newSizeY);
            }
        }

        public override void TransferConstructSettingsToChildren()
        {
            // With no settings, DrawArea receives whatever ConstructSettings currently holds.
            if (m_settings != null)
                m_constructSettings = m_settings.Construct;
            if (DrawArea != null)
                DrawArea.ConstructSettings = ConstructSettings;
        }

        protected override void ResizeSubArea(ISimpleDrawer simpleDrawer)
        {
            var widthY = AxisY.GetRequiredWidth(simpleDrawer);
            var widthX = AxisX.GetRequiredWidth(simpleDrawer);
            // The Y axis width and the height left after the X axis's required width set the split
            // point of the 2x2 grid.
            var areas = SubAreaUtils.GetSubArea2X2(AreaBoundary, widthY, AreaBoundary.Height - widthX);
            
            BackgroundMarkLines.Resize(areas[0, 1], simpleDrawer);
            AxisX.Resize(areas[1, 1], simpleDrawer);
            AxisY.Resize(areas[0, 0], simpleDrawer);
            DrawArea.Resize(areas[0, 1], simpleDrawer);
            Backgroung.Resize(areas[0, 1], simpleDrawer);

            if (ViewPort != null)
            {
                // The device port is set before the physical port is corrected, because the
                // correction reads its ratio from ViewPort.DevicePort.
                ViewPort.DevicePort = DrawArea.AreaBoundary;
                ViewPort.PhysicalPort = GetPhysicalPortWithConstrains(ViewPort.PhysicalPort);
            }
            // Marks are regenerated only after both ports are updated, so they match the new
            // scale.
            if (m_settings != null)
                SetAxises(simpleDrawer, m_settings.AxisX.Text.Font.Font, m_settings.AxisY.Text.Font.Font);
            
            base.ResizeSubArea(simpleDrawer);
        }
        
        public CrossSectionBackgroundArea Backgroung { get; private set; }
        public BackgroundMarkLinesArea BackgroundMarkLines { get; private set; }
        public CrossSectionDrawArea DrawArea { get; private set; }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public ICrossSectionWorkAreaSetting Settings { 
            get { return m_settings; }
            set
            {
                // The old settings are disposed only when they are replaced by a different
                // instance.
                if (m_settings != null && m_settings != value)
                    m_settings.Dispose();
                m_settings = value;
                if (m_settings != null)
                    TransferSettingsToChildren();
            }
        }

        /// <summary>
        /// Relies on m_settings being non-null; the Settings setter checks this before calling.
        /// </summary>
        private void TransferSettingsToChildren()
        {
            BackgroundMarkLines.Settings = m_settings.BackgroundArea;
            DrawArea.MSettings = m_settings.DrawArea;
            AxisX.Settings = m_settings.AxisX;
            AxisY.Settings = m_settings.AxisY;
            TransferConstructSettingsToChildren();
        }
    }
}
