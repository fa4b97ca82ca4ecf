/*
 * Draws each series of the tabular data set in the view port selected by its Unit, so series with
 * different units get their own scales. Points are thinned per device pixel column before a path
 * is built. Series whose unit has no view port are skipped. DrawPoints is handed to the path
 * drawer, and TransferToChildren passes on construct settings alone.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using FOG.Common;
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using FOG.GraphControls.Settings;

namespace FOG.GraphControls.WorkArea
{
	internal class TSMultiViewDrawArea : MultiViewPortTimeSeriesArea
	{
		#region Реализация интерфейса ISimpleDrawer
		protected override void DrawDirect(ISimpleDrawer simpleDrawer)
		{
			if(TabularDataSet!=null)
			{
			for (int i =0; i< TabularDataSet.Count; i++)
			{
				IFOGTabData2D fogTabData2D = TabularDataSet.Get(i);
			    // If the lookup yields null, the whole series is skipped.
			    IViewPort2D viewPort2D = ViewPorts[fogTabData2D.Unit];
                if(viewPort2D != null)
			        {
						// A series without its own line style gets one from
						// FOGLineSetting.GetRandomLineSetting.
						IFOGLineSetting lineSetting = fogTabData2D.LineSetting ?? FOGLineSetting.GetRandomLineSetting();
						List<IPoint2D> points = new List<IPoint2D>();
                        
						for (int j = 0; j < fogTabData2D.Count; j++)
						{
						    Double[] coord = fogTabData2D.Get(j);
						    Int32 dcoordX = viewPort2D.ConvertToDeviceX(coord[0]);
							Int32 dcoordY = viewPort2D.ConvertToDeviceY(coord[1]);
							// A point whose X does not move right of the last point is folded into
							// the current column instead of starting a new one.
							if (points.Count == 0 || points[points.Count -1].X < dcoordX)
							{
								points.Add(new Point2D(dcoordX, dcoordY));
							}
							else
							    if (points.Count == 1 || points[points.Count - 1].X != points[points.Count - 2].X)
							{
							        Int32 lastY = (Int32)points[points.Count-1].Y;
							        Int32 minY = Math.Min(dcoordY, lastY);
							    if (minY == lastY)
							    {
                                    points[points.Count-1].Y = minY;
                                    points.Add(new Point2D(dcoordX, Math.Max(dcoordY, lastY)));
							    }else
							    {
                                    points[points.Count - 1].Y = Math.Max(dcoordY, lastY);
                                    points.Add(new Point2D(dcoordX, minY));
							    }
							}
							else
							{
                                // The column already has two points, so the pair is widened in
                                // place while keeping its orientation. For example, at X=5 the
                                // values 30 and 20 give (5,30) and (5,20). Adding 40 makes them
                                // (5,40) and (5,20), and adding 10 makes them (5,40) and (5,10).
                                // Values inside the pair's range change nothing.
                                Double minY = Math.Min(points[points.Count - 1].Y, points[points.Count - 2].Y);
							    if (points[points.Count - 2].Y == minY)
							    {
                                    points[points.Count -2].Y = Math.Min(dcoordY,points[points.Count -2].Y);
                                    points[points.Count -1].Y = Math.Max(dcoordY,points[points.Count -1].Y);
							    }
                                else
                                {
                                    points[points.Count - 2].Y = Math.Max(dcoordY, points[points.Count - 2].Y);
                                    points[points.Count - 1].Y = Math.Min(dcoordY, points[points.Count - 1].Y);
                                }
							}
						}
                        // Y values are doubles on IPoint2D; they are truncated back to Int32
                        // device coordinates for the path.
                        Point[] arrPoint =new Point[points.Count]; 
                        for (Int32 j = 0; j < points.Count; j++)
                        {
                            arrPoint[j] = new Point((Int32) points[j].X, (Int32) points[j].Y);
                        }
						DrawingFunctionPath drawingPath = new DrawingFunctionPath(arrPoint);
						drawingPath.Draw(simpleDrawer, lineSetting, DrawPoints);
			    }
			}
			}
			base.DrawDirect(simpleDrawer);
		}

	    /// <summary>
	    /// Passed as the last argument of DrawingFunctionPath.Draw; it is false unless set.
	    /// </summary>
	    public Boolean DrawPoints { get; set; }
	    #endregion
		#region Интерфейс для отображения параметров

		private ITSDrawAreaSetting m_settings;
		/// <summary>
		/// Настройки
		/// </summary>
		public ITSDrawAreaSetting Settings
		{
			get { return m_settings; }
			set
			{
				// Previous settings are disposed unless the same instance is set again.
				if (m_settings != null && !ReferenceEquals(m_settings, value))
				{
					m_settings.Dispose();
				}
				m_settings = value;
			}
		}
		#endregion

        public TSMultiViewDrawArea()
        {
            // Both flags are base-class fields, set once here at construction.
            m_useStoredBuffer = false;
            m_drawWithoutBuffering = true;
        }
		#region Перегрузка основных методов
		/// <summary>
		/// Replaces the base transfer with the construct-settings transfer alone.
		/// </summary>
		public override void TransferToChildren()
		{
			TransferConstructSettingsToChildren();
		}
		#endregion
    }
}
