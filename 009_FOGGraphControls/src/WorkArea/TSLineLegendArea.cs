/*
 * Sizes and draws a legend for the time-series data set, with one row per series: a short line
 * sample in that series' line style followed by its caption. GetRequiredSize derives the area from
 * the longest caption and the series count. DrawDirect then fills AreaBoundary row by row. Both
 * show nothing when there are fewer than two series.
 */
using System;
using System.Drawing;
using FOG.GraphControls.CoordinatePrimitive;
using FOG.Common;
using FOG.Interfaces;
using FOG.GraphControls.Settings;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.WorkArea
{
	internal class TSLineLegendArea : TimeSeriesArea
	{
		/// <summary>
		/// Width in pixels of the line sample; m_widthIconPad is added on each side of it.
		/// </summary>
		protected Int32 m_widthIcon = 20;
		protected Int32 m_widthIconPad = 3;

		#region Изменение размеров областей, создание виртуальных областей просмотра, подготовка к отрисовки

		/// <summary>
		/// Left empty, so this area passes no construct settings on.
		/// </summary>
		public override void TransferConstructSettingsToChildren()
		{
		}
		#endregion

		#region Интерфейс для отображения параметров

		private ITSLineLegendAreaSetting m_settings;
		/// <summary>
		/// Настройки
		/// </summary>
		public ITSLineLegendAreaSetting Settings
		{
			get { return m_settings; }
			set
			{
				m_settings = value;
			}
		}

		public void TransferSettingsToChildren()
		{
		}
		#endregion

		/// <summary>
		/// Longest caption by character count, not by rendered width. Earlier series win ties, and
		/// with no data the result is an empty string.
		/// </summary>
		private String GetMaxTitle()
		{
			String maxTitle = "";
			Int32 maxLength = 0;
			if (TabularDataSet != null)
			{
				for (int i = 0; i < TabularDataSet.Count; i++)
				{
					IFOGTabData2D tabData2D = TabularDataSet.Get(i);
					if (maxLength < tabData2D.Caption.Length)
					{
						maxTitle = tabData2D.Caption;
						maxLength = maxTitle.Length;
					}
				}
			}
			return maxTitle;
		}

		/// <summary>
		/// Возвращает необходимый размер для областей рисования профиля
		/// </summary>
		public Size GetRequiredSize(ISimpleDrawer simpleDrawer)
		{
			Size size = new Size();
			if (Settings !=null)
			{
				Int32 countVisibleCurve = GetCountVisibleCurve();
				Size sizeString = simpleDrawer.GetStringSize(GetMaxTitle(), Settings.Text);
				// One text row per series plus one extra row. For example, 3 series whose longest
				// caption measures 80x14 give height 56 and width 20+3*2+80 = 106.
				Int32 height = countVisibleCurve*sizeString.Height + sizeString.Height;
				Int32 width = sizeString.Width;
				size.Height = height;
				size.Width = m_widthIcon + m_widthIconPad*2 + width;
				// With a single series no legend is wanted, so the width collapses to zero while
				// the height is kept.
				if (countVisibleCurve < 2)
				{
					size.Width = 0;
				}
			}
			return size;
		}

		private Int32 GetCountVisibleCurve()
		{
			if (TabularDataSet == null)
			{
				return 0;
			}
			return TabularDataSet.Count;
		}

		#region Реализация интерфейса ISimpleDrawer
		protected override void DrawDirect(ISimpleDrawer simpleDrawer)
		{
			if (TabularDataSet == null || Settings == null)
			{
				return;
			}
			if (Settings != null && ConstructSettings != null)
			{
				// Any exception raised while drawing the legend is swallowed, so base.DrawDirect
				// is still reached.
				try
				{
					// Matches GetRequiredSize: with one series nothing is drawn here, but
					// base.DrawDirect still runs.
					if (GetCountVisibleCurve() > 1)
					{
						simpleDrawer.DrawRectangle(AreaBoundary, Settings.Area);
						Size size;
						Int32 top = AreaBoundary.Top;
						Int32 left = AreaBoundary.Left + m_widthIconPad;
						Int32 right = left + m_widthIcon;
						for (Int32 i = 0; i < TabularDataSet.Count; i++)
						{
							IFOGTabData2D tabData2D = TabularDataSet.Get(i);
							IFOGLineSetting lineSetting = tabData2D.LineSetting ?? ConstructSettings.SectionLine;
							size = simpleDrawer.GetStringSize(tabData2D.Caption, Settings.Text);
							// Top is advanced before drawing, so each line sample sits on the
							// bottom edge of its row and the first row starts one text height
							// below the area top.
							top += size.Height;
							simpleDrawer.DrawLine(new Point(left, top), new Point(right, top), lineSetting);
							simpleDrawer.DrawString(new Point(right + size.Width / 2, top), tabData2D.Caption, Settings.Text);
						}
					}
				}
				catch
				{
				}
			}
			base.DrawDirect(simpleDrawer);
		}
		#endregion

		#region Перегрузка основных методов

		/// <summary>
		/// Проверка корректности имеющихся настроек и информации
		/// </summary>
		/// <returns>Можно ли рисовать сообщение</returns>
		internal override Boolean CanDrawArea()
		{
			// Data and settings must both be present on top of the base check.
			return base.CanDrawArea() && TabularDataSet != null && Settings != null;
		}
		#endregion
	}
}
