/*
 * Implements one rectangular node in a tree of drawable areas. Each node holds its bounds, back
 * color, opacity and child list, plus two dirty flags: one for resizing and one for redrawing.
 * Setting IsNeedResize or IsNeedRedraw pushes the value to every child, and each GraphArea child's
 * redraw change calls back up through CheckIfChildrenNeedRedraw, so ancestors learn that something
 * below them is dirty. Draw clips output to the bounds grown by one pixel and renders the node
 * either directly or through an off-screen bitmap. It then recurses into the children and clears
 * both redraw flags. Subclasses hook in through ResizeSubArea, DrawDirect, ClipRectangle and
 * CanDrawArea.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.GraphControls
{
    public class GraphArea : IGraphArea
    {
        #region private members

        /// <summary>
        /// Рабочая область графического объекта
        /// </summary>
        protected Rectangle m_areaBoundary;


        /// <summary>
        /// Признак того, что дочерние области требуют перерисовки
        /// </summary>
        protected bool m_isChildrenNeedRedraw;

        /// <summary>
        /// Флаг использования буфера изображения
        /// </summary>
        protected bool m_useStoredBuffer;

        /// <summary>
        /// Изменить размер дочерней области до перерисовки
        /// </summary>
        protected bool m_resizeSubAreaBeforeDraw;


        /// <summary>
        /// Буфер графического объекта
        /// </summary>
        private readonly FogBitmap m_bufferBitmap = new FogBitmap();


        /// <summary>
        /// Признак того, что объект требует перерисовки
        /// </summary>
        protected bool m_isNeedRedraw = true;

        /// <summary>
        /// Признак того, что рабочая область объекта устарела и требует обновления
        /// </summary>
        protected bool m_isNeedResize = true;
        
        /// <summary>
        /// Флаг рисования без использования буфера
        /// </summary>
        protected bool m_drawWithoutBuffering = true;

        #endregion

        #region ctor

        /// <summary>
        /// Starts fully opaque (coefficient 1) with a transparent back color, an empty child list,
        /// an empty boundary and a transparent buffer bitmap obtained without a size.
        /// </summary>
        public GraphArea()
        {
            BackColor = Color.Transparent;
            TransparencyCoefficient = 1.0f;
            
            ChildAreas = new List<IGraphArea>();

            m_areaBoundary = new Rectangle();
            m_bufferBitmap.Bitmap = DrawGp.Bitmaps.GetTransparentBitmap();
        }

        /// <summary>
        /// Copies the rectangle into the boundary and replaces the unsized bitmap set by the
        /// default constructor with one matching the rectangle's width and height.
        /// </summary>
        public GraphArea(Rectangle rectangle)
            : this()
        {
            m_areaBoundary = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
            
            m_bufferBitmap.Bitmap = DrawGp.Bitmaps.GetTransparentBitmap(rectangle.Width, rectangle.Height);
        }

        /// <summary>
        /// Same as the Rectangle overload, with the four components passed separately.
        /// </summary>
        public GraphArea(int x, int y, int width, int height)
            : this()
        {
            m_areaBoundary = new Rectangle(x, y, width, height);

            m_bufferBitmap.Bitmap = DrawGp.Bitmaps.GetTransparentBitmap(width, height);
        }

        #endregion

        #region IDomain2D

        public int Width
        {
            get { return m_areaBoundary.Width; }
            set { m_areaBoundary.Width = value; }
        }

        public int Height
        {
            get { return m_areaBoundary.Height; }
            set { m_areaBoundary.Height = value; }
        }

        public int X
        {
            get { return m_areaBoundary.X; }
            set { m_areaBoundary.X = value; }
        }

        public int Y
        {
            get { return m_areaBoundary.Y; }
            set { m_areaBoundary.Y = value; }
        }

        public Point Location
        {
            get { return new Point(X, Y); }
            set
            {
                m_areaBoundary.X = value.X;
                m_areaBoundary.Y = value.Y;
            }
        }

        /// <summary>
        /// Integer division rounds the half-size down: X = 10 and Width = 5 give a middle X of 12.
        /// </summary>
        public Point Middle
        {
            get { return new Point(X + Width / 2, Y + Height / 2); }
        }

        /// <summary>
        /// Returns the same point as Middle, in the same coordinates as Location.
        /// </summary>
        public Point LocalMiddle
        {
            get { return Middle; }
        }

        public Size Size
        {
            get { return new Size(Width, Height); }
            set
            {
                m_areaBoundary.Width = value.Width;
                m_areaBoundary.Height = value.Height;
            }
        }

        #endregion

        /// <summary>
        /// Рабочая область графического объекта
        /// </summary>
        public Rectangle AreaBoundary
        {
            // Rectangle is a struct, so callers get a copy; changing that copy does not move the
            // area, only the setter does.
            get { return new Rectangle(X, Y, Width, Height); }
            set
            {
                m_areaBoundary.X = value.X;
                m_areaBoundary.Y = value.Y;
                m_areaBoundary.Width = value.Width;
                m_areaBoundary.Height = value.Height;
            }
        }

        /// <summary>
        /// Ограничивающий прямоугольник рабочей области
        /// </summary>
        protected virtual Rectangle ClipRectangle
        {
            // Draw clips to this rectangle grown by one pixel; overrides can change the clip
            // without changing AreaBoundary.
            get { return AreaBoundary; }
        }

        /// <summary>
        /// Признак непустой области
        /// </summary>
        public bool IsNotEmpty
        {
            // Draw does nothing while this is false, so a zero or negative width or height
            // suppresses drawing and leaves the redraw flags set.
            get { return Width > 0 && Height > 0; }
        }

        /// <summary>
        /// Цвет фона
        /// </summary>
        public Color BackColor { get; set; }

        /// <summary>
        /// Коэффициент прозрачности объекта
        /// </summary>
        public float TransparencyCoefficient { get; set; }

        /// <summary>
        /// This flag checks graph area for full opacity.
        /// </summary>
        public bool IsFrontArea
        {
            // Exact float comparison: only a coefficient of exactly 1 counts, and the
            // constructor's default of 1.0 makes each new area a front area.
            get { return TransparencyCoefficient == 1f; }
        }

        #region Children utilities

        /// <summary>
        /// Добавление подобласти
        /// </summary>
        /// <param name="area">графический объект</param>
        protected void AddGraphArea(IGraphArea area)
        {
            // Sets the back-reference that the child's IsNeedRedraw setter and
            // CheckIfChildrenNeedRedraw use to notify this area.
            ChildAreas.Add(area);
            area.ParentArea = this;
        }

        /// <summary>
        /// Передача атрибутов подобластям
        /// </summary>
        public virtual void TransferToChildren()
        {
        }

        /// <summary>
        /// Подобласти
        /// </summary>
        public List<IGraphArea> ChildAreas { get; private set; }

        public virtual IGraphArea ParentArea { get; set; }
        #endregion

        #region Child and parent interactions

        /// <summary>
        /// Copies this area's resize flag to each direct child; a GraphArea child's setter repeats
        /// this for its own children, so the value reaches the whole subtree.
        /// </summary>
        public virtual void TransferToChildrenIsNeedResize()
        {
            foreach (IGraphArea graphArea in ChildAreas)
            {
                graphArea.IsNeedResize = IsNeedResize;
            }
        }

        /// <summary>
        /// Copies the redraw flag to each direct child; each GraphArea child's setter passes it
        /// further down and also calls back into this area's CheckIfChildrenNeedRedraw.
        /// </summary>
        public virtual void TransferToChildrenIsNeedRedraw()
        {
            foreach (IGraphArea graphArea in ChildAreas)
            {
                graphArea.IsNeedRedraw = IsNeedRedraw;
            }
        }
        #endregion

        #region IResizableArea Members
        
        /// <summary>
        /// Setting true also marks this area for redraw through the field, without notifying the
        /// parent. Setting false leaves the redraw flag as it is. Both values go to every child.
        /// </summary>
        public virtual bool IsNeedResize
        {
            get { return m_isNeedResize; }
            set
            {
                m_isNeedResize = value;
                if (m_isNeedResize)
                {
                    m_isNeedRedraw = true;
                }
                TransferToChildrenIsNeedResize();
            }
        }

        /// <summary>
        /// Moves and resizes the area, then lets ResizeSubArea lay out sub-areas for the new
        /// bounds.
        /// </summary>
        public void Resize(Rectangle rect,
            ISimpleDrawer simpleDrawer)
        {
            Resize(rect.X,
                rect.Y,
                rect.Width,
                rect.Height,
                simpleDrawer);
        }

        private void Resize(int x, int y,
            int width, int height,
            ISimpleDrawer simpleDrawer)
        {
            X = x;
            Y = y;

            Width = width;
            Height = height;

            ResizeSubArea(simpleDrawer);
        }

        /// <summary>
        /// The base version only clears the resize flag and marks the area for redraw through the
        /// fields, so neither change reaches the children or the parent. Draw also calls this
        /// before drawing when m_resizeSubAreaBeforeDraw and IsNeedResize are both set.
        /// </summary>
        protected virtual void ResizeSubArea(ISimpleDrawer simpleDrawer)
        {
            m_isNeedResize = false;
            m_isNeedRedraw = true;
        }

        #endregion
        
        #region Viewport utilities

        /// <summary>
        /// Builds a Domain2D from domain2D, or takes the default physical port when domain2D is
        /// null. It zooms that domain by 1.1 and makes it the view port's physical port. The cast
        /// to IDomain2D gives both branches of the conditional one type.
        /// </summary>
        protected virtual void ZoomToPhysicalExtent(IViewPort2D viewPort, IDomain2D domain2D)
        {
            const double ZOOM_FACTOR = 1.1;

            try
            {
                var physicalPort = domain2D != null
                    ? new CoordinatePrimitive.Domain2D(domain2D)
                    : (IDomain2D)CoordinatePrimitive.ViewPort2D.DefaultPhysicalPort;

                physicalPort.Zoom(ZOOM_FACTOR); //to assure all data is visible

                viewPort.PhysicalPort = physicalPort;
            }
            catch // any exeptions comes to nothing
            {
            }
        }

        /// <summary>
        /// Sets rect as the view port's device port; an exception from that assignment is caught
        /// here.
        /// </summary>
        protected void NormalizeDeviceViewPort(IViewPort2D viewPort, Rectangle rect)
        {
            try
            {
                viewPort.DevicePort = rect;
            }
            catch (Exception)
            {
                //error is not handled here
            }
        }
        #endregion

        #region IGraphArea Members

        /// <summary>
        /// Recomputes the flag as the OR, over direct children, of each child's own redraw flag and
        /// its child flag, so an empty child list gives false. It then walks up the parent chain,
        /// with each ancestor recomputing from its children. This keeps the flag correct when a
        /// child is cleaned as well as when it is dirtied.
        /// </summary>
        public void CheckIfChildrenNeedRedraw()
        {
            m_isChildrenNeedRedraw = false;
            foreach (IGraphArea child in ChildAreas)
            {
                m_isChildrenNeedRedraw |= child.IsNeedRedraw || child.IsChildNeedRedraw;
            }
            if (ParentArea != null)
            {
                ParentArea.CheckIfChildrenNeedRedraw();
            }
        }

        public bool IsChildNeedRedraw
        {
            get { return m_isChildrenNeedRedraw; }
        }

        /// <summary>
        /// Pushes the value to every child first, then asks the parent to recompute its child flag.
        /// With GraphArea children, each child also calls back into this area, so the parent chain
        /// is re-evaluated once per child.
        /// </summary>
        public bool IsNeedRedraw
        {
            get { return m_isNeedRedraw; }
            set
            {
                m_isNeedRedraw = value;
                TransferToChildrenIsNeedRedraw();
                if (ParentArea != null)
                {
                    ParentArea.CheckIfChildrenNeedRedraw();
                }
            }
        }

        /// <summary>
        /// Nothing is drawn, and both redraw flags stay set, when the area is empty or CanDrawArea
        /// returns false. Otherwise output is clipped to ClipRectangle grown by one pixel on every
        /// side; for example, (10, 10, 100, 50) becomes (9, 9, 102, 52). The area is then drawn
        /// through the buffer or directly, as m_drawWithoutBuffering selects. The flags are cleared
        /// only after drawing returns; an exception skips that reset and is caught here.
        /// </summary>
        public virtual void Draw(ISimpleDrawer simpleDrawer)
        {
            try
            {
                bool canDrawArea = CanDrawArea();

                if (IsNotEmpty && canDrawArea)
                {
                    // resize sub area should be done before sub-area-size is used
                    if (m_resizeSubAreaBeforeDraw && IsNeedResize)
                    {
                        ResizeSubArea(simpleDrawer);
                    }
                    // increase clip area to avoid overflow
                    var clipRect = SubAreaUtils.MakeFromRectangle(Rectangle.Inflate(ClipRectangle, 1, 1));

                    using (simpleDrawer.RequestOutputClipingWithIntersection(clipRect))
                    {
                        // m_drawWithoutBuffering starts true, so the buffered path runs only when
                        // a subclass sets it to false.
                        if (!m_drawWithoutBuffering)
                        {
                            DrawViaBufferWithChildren(simpleDrawer);
                        }
                        else
                        {
                            DrawDirectWithChildren(simpleDrawer);
                        }
                    }

                    m_isNeedRedraw = false;
                    m_isChildrenNeedRedraw = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Draws this area's own content first, then each child in list order with the same drawer.
        /// </summary>
        private void DrawDirectWithChildren(ISimpleDrawer simpleDrawer)
        {
            DrawDirect(simpleDrawer);
            // Draw child areas
            foreach (IGraphArea graphArea in ChildAreas)
            {
                graphArea.Draw(simpleDrawer);
            }
        }

        /// <summary>
        /// Hook for the area's own content; the base draws nothing.
        /// </summary>
        protected virtual void DrawDirect(ISimpleDrawer simpleDrawer)
        {
        }

        /// <summary>
        /// Wraps drawing in the area's transparency and passes the direct-drawing routine to
        /// DrawViaBuffer, together with the buffer bitmap, whether that bitmap is out of date, and
        /// the area bounds. Without a stored buffer, the bitmap is disposed after every draw.
        /// </summary>
        private void DrawViaBufferWithChildren(ISimpleDrawer simpleDrawer)
        {
            using (simpleDrawer.ApplyTransparency(TransparencyCoefficient))
            {
                // A null callback is passed instead when CanDrawArea is false.
                DrawMethod drawMethod = CanDrawArea() ? DrawDirectWithChildren : (DrawMethod)null;
                simpleDrawer.DrawViaBuffer(drawMethod, m_bufferBitmap, IsBufferBitmapObsolete(), AreaBoundary);
            }
            if (m_bufferBitmap.Bitmap != null && !m_useStoredBuffer)
            {
                m_bufferBitmap.Dispose();
            }
        }

        /// <summary>
        /// With m_useStoredBuffer false this is always true, so the content is rendered again on
        /// every draw. With it true, the stored bitmap counts as current until this area or a
        /// descendant is marked for redraw.
        /// </summary>
        private bool IsBufferBitmapObsolete()
        {
            return
                !m_useStoredBuffer
                || m_isNeedRedraw
                || m_isChildrenNeedRedraw;
        }

        /// <summary>
        /// Subclasses AND further requirements onto this, such as having a view port, and Draw
        /// skips the area when the result is false.
        /// </summary>
        internal virtual bool CanDrawArea()
        {
            return true;
        }
        #endregion

        #region Nested types
        /// <summary>
        /// Takes a view port and its name and returns the physical domain to apply to it; the
        /// view-port areas pass one of these to their UpdatePhysicalPorts for each zoom or pan.
        /// </summary>
        protected delegate IDomain2D UpdateDomainAction(IViewPort2D viewPort, string portName);
        #endregion
    }
}
