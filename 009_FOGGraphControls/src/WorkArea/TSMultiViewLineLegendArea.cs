/*
 * Sizes and draws the legend for a multi-view time-series area, framed by Settings.Area, with one
 * row per series: a line sample in the series' style and its caption. It draws as soon as one
 * series exists and always reports a nonzero width. Settings is a plain property that never
 * disposes the previous value.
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
	internal class TSMultiViewLineLegendArea : MultiViewPortTimeSeriesArea
	{
		/// <summary>
		/// Pixel width of the line sample, with m_widthIconPad on each side.
		/// </summary>
		protected Int32 m_widthIcon = 20;
		protected Int32 m_widthIconPad = 3;

        public TSMultiViewLineLegendArea()
        {
            m_useStoredBuffer = false;
            m_drawWithoutBuffering = true;
        }
		#region Interface
		public void TransferSettingsToChildren()
		{
		}
		#endregion

		#region Интерфейс для отображения параметров

		/// <summary>
		/// Настройки
		/// </summary>
		public ITSLineLegendAreaSetting Settings
		{
			get;
		    set;
		}
		#endregion

		#region Перегрузка основных методов

		/// <summary>
		/// Возвращает необходимый размер для областей рисования профиля
		/// </summary>
		public Size GetRequiredSize(ISimpleDrawer simpleDrawer)
		{
			Size size = new Size();
			if (Settings != null)
			{
				// One text row per series plus one extra row. For example, a single series whose
				// longest caption measures 60x12 gives height 24 and width 20+3*2+60 = 86. With no
				// series, only the row measured for an empty string remains.
				Int32 countVisibleCurve = TabularDataSet!= null ? TabularDataSet.Count : 0;
				Size sizeString = simpleDrawer.GetStringSize(GetMaxTitle(), Settings.Text);
				Int32 height = countVisibleCurve * sizeString.Height + sizeString.Height;
				Int32 width = sizeString.Width;
				size.Height = height;
				size.Width = m_widthIcon + m_widthIconPad * 2 + width;
			}
			return size;
		}
		protected override void DrawDirect(ISimpleDrawer simpleDrawer)
		{
			// Nothing is drawn, not even the frame or base.DrawDirect, when the data, Settings or
			// ConstructSettings is missing.
			if (TabularDataSet == null || Settings == null || ConstructSettings == null)
			{
				return;
			}
				if (GetCountVisibleCurve() >= 1)
				{
					simpleDrawer.DrawRectangle(AreaBoundary, Settings.Area);
					Int32 top = AreaBoundary.Top;
					Int32 left = AreaBoundary.Left + m_widthIconPad;
					Int32 right = left + m_widthIcon;
					for (Int32 i = 0; i < TabularDataSet.Count; i++)
					{
						IFOGTabData2D tabData2D = TabularDataSet.Get(i);
						IFOGLineSetting lineSetting = tabData2D.LineSetting ?? ConstructSettings.SectionLine;
						Size size = simpleDrawer.GetStringSize(tabData2D.Caption, Settings.Text);
						// Top moves down before each row, so samples lie on the bottom edge of
						// their row and the first one sits one text height below the area top.
						top += size.Height;
						simpleDrawer.DrawLine(new Point(left, top), new Point(right, top), lineSetting);
						simpleDrawer.DrawString(new Point(right + size.Width / 2, top),
						                        tabData2D.Caption, Settings.Text);
					}
				}
			base.DrawDirect(simpleDrawer);
		}

		/// <summary>
		/// Проверка корректности имеющихся настроек и информации
		/// </summary>
		/// <returns>Можно ли рисовать сообщение</returns>
		internal override Boolean CanDrawArea()
		{
			return base.CanDrawArea() && TabularDataSet != null && Settings != null;
		}
		#endregion

		private Int32 GetCountVisibleCurve()
		{
			if (TabularDataSet == null)
			{
				return 0; 
			}
			return TabularDataSet.Count;
		}

		/// <summary>
		/// Longest caption by character count, the first one on ties; an empty string when there is
		/// no data.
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
	}
}
