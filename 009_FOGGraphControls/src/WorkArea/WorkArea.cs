using System;
using System.Drawing;
using System.Reflection;
using FOG.GraphControls.AxisArea;
using FOG.Common;
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using FOG.GraphControls.Drawers;
using FOG.GraphControls.WorkArea.Profile;
using FOG.GraphControls.CoordinatePrimitive;
using System.Diagnostics;
using FOG.Common.Properties;

using log4net;

namespace FOG.GraphControls.WorkArea
{
	/// <summary>
	/// Класс производит разметку и прорисовку профиля трубопровода
	/// </summary>
    public sealed class WorkArea : LongitudalProfileArea,
                                   IProfileWorkArea
	{
		/// <summary>
		/// пустой конструктор
		/// </summary>
		public WorkArea()
		{
			BackgroundMarkLinesArea = new ProfileBackgroundMarkLinesArea();
			AxisX = new Axis(TypeAxis.Horizontal)
			                      {
			                      	Unit = Resources.LONGITUDINAL_PROFILE_X_AXIS_MARK
			                      };
			AxisYList = new AxisList();
			AxisYList.AddAxis(TypeAxis.Vertical, MainProfileUnit, true);

		    AxisYList[0].Unit = Resources.LONGITUDINAL_PROFILE_Y_AXIS_MARK;
		    
            DrawArea = new ProfileDrawArea(false)
			               {
                               TransparencyCoefficient = 1 
			               };
			DrawBackgroundArea = new ProfileDrawArea(true) { TransparencyCoefficient = 0.3F };
		    LegendArea = new LegendArea();
			CurveLegendArea = new CurveLegendArea();
			TableArea = new TableArea();
		    TableLegendArea = new TableLegendArea();

            AddGraphArea(BackgroundMarkLinesArea);
			AddGraphArea(LegendArea);
			AddGraphArea(AxisX);
			AddGraphArea(AxisYList);
			AddGraphArea(DrawBackgroundArea);
			AddGraphArea(DrawArea);
			AddGraphArea(TableArea);
			AddGraphArea(TableLegendArea);
			AddGraphArea(CurveLegendArea);


			IViewPort2DList viewPorts = new ViewPort2DList();
			viewPorts.AddViewPort(new ViewPort2D(), MainProfileUnit, false);
			ViewPorts = viewPorts;

            m_layout = NullProfileWorkAreaLayout.Instance;
            PhysicalPortResizeStrategy = new WorkAreaPhysicalPortResizeStrategy { ViewPorts = ViewPorts };
		    m_resizeSubAreaBeforeDraw = true;
		}

        private WorkAreaPhysicalPortResizeStrategy PhysicalPortResizeStrategy { get; set; }

        #region Работа с BackgroundProfileDataset

        private ILongitudinalProfileDataset m_backgroundProfileDataset;
		
        /// <summary>
		/// подложка профиля
		/// </summary>
        public ILongitudinalProfileDataset BackgroundProfileDataset
		{
			get { return m_backgroundProfileDataset; }
			set
			{
				m_backgroundProfileDataset = value;
				if (m_backgroundProfileDataset != null)
				{
				    m_backgroundProfileDataset.DatasetSettings = ContentPresentationSettings;
				}
				IsNeedResize = true;
                TransferBackgroundProfileDatasetToChildren();
			}
		}

	    public void TransferBackgroundProfileDatasetToChildren()
		{
			if (DrawBackgroundArea != null)
			{
				DrawBackgroundArea.ProfileDataset = BackgroundProfileDataset;
			}
		}

		#endregion

		#region Дети

        internal BackgroundMarkLinesArea BackgroundMarkLinesArea { get; private set; }

        internal ProfileDrawArea DrawBackgroundArea { get; private set; }

        internal ProfileDrawArea DrawArea { get; private set; }

        internal LegendArea LegendArea { get; private set; }

        internal CurveLegendArea CurveLegendArea { get; private set; }

        internal Axis AxisX { get; private set; }

        internal AxisList AxisYList { get; private set; }

        internal TableArea TableArea { get; private set; }

        internal TableLegendArea TableLegendArea { get; private set; }
		#endregion

		#region Передача дочерним объектам среди отображения

		/// <summary>
		/// Передает ссылку IProfileDrawer всем дочерним объектам
		/// </summary>
		protected override void TransferDrawerFactoryToChildren()
		{
			base.TransferDrawerFactoryToChildren();
		    m_layout = DrawerFactory != null
                          ? DrawerFactory.CreateProfileWorkAreaLayout()

                          : NullProfileWorkAreaLayout.Instance;
            m_layout.Initialize(this);
		}

		/// <summary>
		/// Применение данных к дочерним объектам
		/// </summary>
		protected override void TransferProfileDatasetToChildren()
		{
			UpdateViewPortList(CommonUtils.Missing);
			base.TransferProfileDatasetToChildren();
		}

		/// <summary>
		/// Обновление виртуальных областей просмотра
		/// </summary>
		internal override void UpdateViewPortList(object dataset)
		{
			ILongitudinalProfileDataset profileDataset = dataset as ILongitudinalProfileDataset;
			if (dataset is Missing)
			{
				profileDataset = ProfileDataset;
			}
			AxisYList.Clear();
			ViewPorts.Clear();

		    AxisYList.AddAxis(TypeAxis.Vertical, MainProfileUnit, true);

		    AxisYList[0].Unit = Resources.LONGITUDINAL_PROFILE_Y_AXIS_MARK;
            
                        ViewPorts.AddViewPort(new ViewPort2D(), MainProfileUnit, false);
		    
            if (profileDataset != null && ContentPresentationSettings != null)
			{
				ISimulationResultElementSet elements = profileDataset.ResultElementSet;
				if (elements.Count > 0)
				{
					ICurveSetSetting curveSet = ContentPresentationSettings.CurveLegend.CurveSet;
					foreach (IFOGBaseResultElement elem in elements.GetResultElementsInZOrder())
					{
							if(elem != null)
						{
							String curveName = elem.Name;
							IFOGCurveInfoSetting curveSetting = curveSet.GetCurve(curveName);
							IFOGLineSetting lineSetting = curveSetting != null ? curveSetting.Line : null;
							if(curveSetting != null && curveSetting.IsVisible.Value && lineSetting != null)
							{
									if(!ViewPorts.ContainsName(elem.Unit))
									 ViewPorts.AddViewPort(new ViewPort2D(), elem.Unit, false);
									if (AxisYList.Count % 2 == 0)
										AxisYList.AddAxis(TypeAxis.Vertical, elem.Unit, true);
									else
										AxisYList.AddAxis(TypeAxis.Vertical, elem.Unit, false);
				       }
						}

					}
				}
			}
			ViewPorts.RecalculateGeneralViewPort();

			base.UpdateViewPortList(dataset);
		}

		private void SetAxises(ISimpleDrawer simpleDrawer, System.Drawing.Font fontX, System.Drawing.Font fontY)
		{
			if (MainViewPort != null)
			{
				MainViewPort.GenerateMarks(simpleDrawer, fontX, fontY, AxisX.Unit, String.Empty);
			}

			if (AxisX != null)
			{
				AxisX.ArrayMarks = MainViewPort == null ? new AxisMarkArray() : MainViewPort.AxisMarkX;
			}
			if (AxisX != null)
			{
				AxisX.ArraySignedMarks = MainViewPort == null ? new SignedAxisMarkArray() : MainViewPort.SignedAxisMarkX;
			}
			for (int k = 0; k < ViewPorts.Count; k++)
			{
				IViewPort2D viewPort = ViewPorts[k];
				string key = ViewPorts.GetName(k);
				if ((viewPort != null) && (AxisYList != null))
				{
					viewPort.GenerateMarks(simpleDrawer, fontX, fontY, string.Empty, AxisYList[key].Unit);
					if (AxisYList != null)
					{
						AxisYList[key].ArrayMarks = viewPort.AxisMarkY;
					}
					if (AxisYList != null)
					{
						AxisYList[key].ArraySignedMarks = viewPort.SignedAxisMarkY;
					}
				}
			}
		}
		#endregion

		#region Определение полного габарита объектов

		private IDomain2dCollection GetCommonGabarite()
		{
			var extents = ProfileDataset == null ? new Domain2dCollection() : ProfileDataset.GetElementExtents();

			if (extents.Count == 0)
			{
				extents.Add(MainProfileUnit, ViewPort2D.DefaultPhysicalPort);
			}
			return extents;
		}

		private IDomain2dCollection GetFullExtent()
		{
			var extents = GetCommonGabarite();

			if (extents == null)
			{
				extents = new Domain2dCollection();
			}
			if (extents.Count == 0)
			{
				extents.Add(MainProfileUnit, ViewPort2D.DefaultPhysicalPort);
			}

            double yMultiplier = 1.05;
            double xMultiplier = 1.05;
            if ((Settings != null) && Settings.IsZoomNoValueInFullExtent.Value)
            {
                xMultiplier = 1.125;
            }

            foreach (IDomain2D dom in extents.Values)
			{
                dom.ZoomY(yMultiplier);
                dom.ZoomX(xMultiplier);
			}
			return extents;
		}


        /// <summary>
        /// приведение портов вывода к масштабному соотношению ширина(в единицах модели)/длина ( международная система СИ)
        /// для полного экстента
        /// </summary>
        public void ZoomToFullExtentWithNormalization()
        {
            var extents = GetFullExtent();
            NormalizePhysicalViewPorts(ViewPorts, extents);
        }

        /// <summary>
        /// приведение портов вывода к масштабному соотношению ширина(в единицах модели)/длина ( международная система СИ)
        /// для заданного порта порта
        /// </summary>
        protected override IDomain2D GetPhysicalPortWithConstrains(IDomain2D source, string unit)
		{
		    PhysicalPortResizeStrategy.AreaBoundary = AreaBoundary;
            PhysicalPortResizeStrategy.MainProfileUnit = MainProfileUnit;
            PhysicalPortResizeStrategy.Settings = Settings;
            PhysicalPortResizeStrategy.WidthInInternalMeters = WidthInInternalMeters;
            PhysicalPortResizeStrategy.FullExtents = GetFullExtent();

            return PhysicalPortResizeStrategy.GetPhysicalPortWithConstrains(source, unit);
        }

		#endregion

		#region Отображение таблицы со свойствами элементов

		/// <summary>
		/// Отображать таблицу со свойствами элементов под графиком
		/// </summary>
		public bool IsTableVisible
		{
			get
			{
				if (m_settings != null && m_settings.TableArea != null)
				{
					m_isTableVisible = m_settings.TableArea.IsDrawTable.Value;
				}
				return m_isTableVisible;
			}
			set
			{
				m_isTableVisible = value;
				if (m_settings != null && m_settings.TableArea != null)
				{
					m_settings.TableArea.IsDrawTable.Value = m_isTableVisible;
				}
				IsNeedResize = true;
			}
		}
		#endregion

		#region Перегрузка виртуального метода

		/// <summary>
		/// изменение размеров дочерних объетков
		/// </summary>
		/// <param name="simpleDrawer"></param>
		protected override void ResizeSubArea(ISimpleDrawer simpleDrawer)
		{
            m_layout.UpdateSubareaLayouts(simpleDrawer);
            if (ViewPorts != null)
            {
                ViewPorts.DevicePort = DrawArea.AreaBoundary;
            }

		    ValidatePhysicalPorts();

			if (m_settings != null)
			{
				SetAxises(simpleDrawer, m_settings.AxisX.Text.Font.Font, m_settings.AxisY.Text.Font.Font);
			}
			base.ResizeSubArea(simpleDrawer);
		}
		#endregion

		#region Перегрузка параметров подтверждения передачи настроек

		/// <summary>
		/// передача настроек дочерним областям
		/// </summary>
		protected override void TransferContentPresentationSettingsToChildren()
		{
			if (m_backgroundProfileDataset != null)
			{
				m_backgroundProfileDataset.DatasetSettings = ContentPresentationSettings;
			}
			base.TransferContentPresentationSettingsToChildren();
		}

		#endregion

		#region Интерфейс для отображения параметров

       

		/// <summary>
		/// Настройки
		/// </summary>
        public IProfileWorkAreaSetting Settings
		{
			get { return m_settings; }
			set
			{
				m_settings = value;
				TransferSettingsToChildren();
			}
		}
		private void TransferSettingsToChildren()
		{
			BackgroundMarkLinesArea.Settings = m_settings.BackgroundArea;

			DrawBackgroundArea.Settings = m_settings.DrawArea;
			DrawArea.Settings = m_settings.DrawArea;
            
			LegendArea.Settings = m_settings.LegendArea;
			AxisX.Settings = m_settings.AxisX;
			AxisYList.Settings = m_settings.AxisY;
			TableArea.Settings = m_settings.TableArea;
			TableLegendArea.Settings = m_settings.TableArea;
		    CurveLegendArea.Settings = m_settings.CurveLegendArea;
		    ContentPresentationSettings = m_settings.ContentPresentationSettings;

		    if (ProfileDataset != null)
			{
				TransferProfileDatasetToChildren();
			}
			if (BackgroundProfileDataset != null)
			{
				TransferProfileDatasetToChildren();
			}
		}
		#endregion

		#region Получене информации для отображения

		/// <summary>
		/// ширина области прорисовки во внутренних единицах системы СИ - метрах.
		/// </summary>
		public double WidthInInternalMeters { get; set; }

        /// <summary>
		/// Проверка корректности имеющихся настроек и информации
		/// </summary>
		/// <returns>
		/// Можно ли рисовать сообщение
		/// </returns>
		internal override bool CanDrawArea()
		{
			return base.CanDrawArea() && ProfileDataset != null && Settings != null;
		}
		#endregion

		#region Прорисовка

		/// <summary>
		/// Рисует текущий профиль
		/// </summary>
		public override void Draw(ISimpleDrawer simpleDrawer)
		{
			try
			{
				if (CanDrawArea())
				{
					// если была нарушена структур дерева объекта
					if (m_resizeSubAreaBeforeDraw && IsNeedResize)
					{
						ResizeSubArea(simpleDrawer);
					}

					// Вытираем фон
					// если объект уже не включен в общий цикл прорисовки то его необходимо стереть самостоятельно
					if (BackgroundMarkLinesArea !=null)
					{
                        BackgroundMarkLinesArea.Draw(simpleDrawer);
					}
                    
					if (LegendArea != null)
					{
                        LegendArea.Draw(simpleDrawer); 
					}
					if (AxisX != null)
					{
                        AxisX.Draw(simpleDrawer);
					}
					if (AxisYList != null)
					{
                        AxisYList.Draw(simpleDrawer);
					}

					if (BackgroundProfileDataset != null && !BackgroundProfileDataset.IsEmpty && DrawBackgroundArea != null)
					{
                        DrawBackgroundArea.Draw(simpleDrawer);
					}
					if (DrawArea != null)
					{
                        DrawArea.Draw(simpleDrawer);
					}

					if (TableArea != null)
					{
                        TableArea.Draw(simpleDrawer);
					}
                    
			        if (TableLegendArea != null)
			        {
                        TableLegendArea.Draw(simpleDrawer);
			        }

			        if (CurveLegendArea != null)
			        {
                        CurveLegendArea.Draw(simpleDrawer);
			        }
				}
				m_isNeedRedraw = false;
			}
			catch (Exception ex)
			{
#if DEBUG
                Debug.Print(ex.StackTrace);
#endif
            }
        }
        #endregion

        IProfileLegendArea IProfileWorkArea.LegendArea
        {
            get { return LegendArea; }
        }

        IAxisAreaList IProfileWorkArea.AxisYList
        {
            get { return AxisYList; }
        }

        IAxisArea IProfileWorkArea.AxisX
        {
            get { return AxisX; }
        }

        IProfileTableBodyArea IProfileWorkArea.TableArea
        {
            get { return TableArea; }
        }

        IProfileTableLegendArea IProfileWorkArea.TableLegendArea
        {
            get { return TableLegendArea; }
        }

        IProfileBackgroundMarkLinesArea IProfileWorkArea.BackgroundMarkLinesArea
        {
            get { return BackgroundMarkLinesArea; }
        }

        IProfileDrawArea IProfileWorkArea.DrawArea
        {
            get { return DrawArea; }
        }

        IProfileDrawArea IProfileWorkArea.DrawBackgroundArea
        {
            get { return DrawBackgroundArea; }
        }

        IProfileCurveLegendArea IProfileWorkArea.CurveLegendArea
        {
            get { return CurveLegendArea; }
        }

        private bool m_isTableVisible;
		private IProfileWorkAreaSetting m_settings;

        private IProfileWorkAreaLayout m_layout;
    }
}
