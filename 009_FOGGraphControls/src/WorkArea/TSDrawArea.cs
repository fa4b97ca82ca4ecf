/*
 * Draws each series of the tabular data set as a polyline in the single shared view port, then
 * lets the base area draw. Before drawing, points that land in the same device pixel column are
 * thinned to that column's extreme Y values. The Settings property owns its settings object and
 * disposes the previous one when a different one is assigned.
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
	internal class TSDrawArea : TimeSeriesArea
	{
		#region Реализация интерфейса ISimpleDrawer
		protected override void DrawDirect(ISimpleDrawer simpleDrawer)
		{
			if (TabularDataSet != null)
			{
				for (Int32 i = 0; i < TabularDataSet.Count; i++)
				{
					IFOGTabData2D fogTabData2D = TabularDataSet.Get(i);
					IFOGLineSetting lineSetting = fogTabData2D.LineSetting ?? ConstructSettings.SectionLine;
					List<Point> points = new List<Point>();
					// Y range seen so far in the current pixel column; it is reset whenever X
					// moves to a new column.
					Int32 maxY = 0;
					Int32 minY = 0;
					for (Int32 j = 0; j < fogTabData2D.Count; j++)
					{
						Double[] coord = fogTabData2D.Get(j);
						Int32 dcoordX = ViewPort.ConvertToDeviceX(coord[0]);
						Int32 dcoordY = ViewPort.ConvertToDeviceY(coord[1]);
						// Only the extremes of a column are kept. For example, Y values 50, 40, 60
						// and 45 at X=10 first give (10,50) and (10,40). Then 60 overwrites the
						// point holding 50, leaving (10,60) and (10,40). Finally 45 is dropped
						// because it lies inside the range.
						if (points.Count == 0 || dcoordX != points[points.Count - 1].X)
						{
							maxY = minY = dcoordY;
							points.Add(new Point(dcoordX, dcoordY));
						}
						else
						{
							// While the column's range is still zero, each new point is appended,
							// so equal Y values repeat in the list.
							if (maxY == minY)
							{
								if (dcoordY > maxY)
								{
									maxY = dcoordY;
								}
								else if (dcoordY < minY)
								{
									minY = dcoordY;
								}
								points.Add(new Point(dcoordX, dcoordY));
							}
							else if (dcoordY > maxY)
							{
								// Overwrite whichever of the last two points holds the current
								// maximum, so the column keeps its two points.
								if (points[points.Count - 1].Y == maxY)
								{
									points[points.Count - 1] = new Point(dcoordX, dcoordY);
								}
								else
								{
									points[points.Count - 2] = new Point(dcoordX, dcoordY);
								}
								maxY = dcoordY;
							}
							else if (dcoordY < minY)
							{
								if (points[points.Count - 1].Y == minY)
								{
									points[points.Count - 1] = new Point(dcoordX, dcoordY);
								}
								else
								{
									points[points.Count - 2] = new Point(dcoordX, dcoordY);
								}
								minY = dcoordY;
							}
						}
					}
					DrawingFunctionPath drawingPath = new DrawingFunctionPath(points.ToArray());
					drawingPath.Draw(simpleDrawer, lineSetting, true);
				}
			}
			base.DrawDirect(simpleDrawer);
		}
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
				// Assigning the same instance again does not dispose it; assigning null disposes
				// the old one.
				if (m_settings != null && m_settings != value)
				{
					m_settings.Dispose();
				}
				m_settings = value;
			}
		}
		#endregion
	}
}
