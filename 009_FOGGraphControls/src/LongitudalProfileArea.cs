/*
 * Shares one longitudinal profile dataset, one drawer factory and one set of presentation settings
 * across a tree of areas. Each setter stores the value and pushes it to every child implementing
 * ILongitudinalProfileArea, whose setters pass it further down. The dataset receives the current
 * settings whichever of the two is assigned last. View ports are looked up by unit name, falling
 * back to the main profile unit.
 */
using FOG.Common.Properties;
using FOG.GraphControls.Interfaces;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls
{
    public class LongitudalProfileArea : MultiViewPortGraphArea, ILongitudinalProfileArea
    {
        #region private members
        private ILongitudinalProfileDataset m_profileDataset;
        private IProfileDrawersFactory m_drawerFactory;
        private IFogContentPresentationSettings m_contentPresentationSettings;

        /// <summary>
        /// Lower-cased unit text taken from resources; MainProfileUnit uses it when no dataset is
        /// set.
        /// </summary>
        public static string MAIN_PROFILE_UNIT
        {
            get { return Resources.UNIT_M.ToLower(); }            
        }
        #endregion

        #region public members
        /// <summary>
        /// Marks the area for resize and redraw, gives the new dataset the current settings (which
        /// may still be null), then hands the dataset to the children.
        /// </summary>
        public virtual ILongitudinalProfileDataset ProfileDataset
        {
            get { return m_profileDataset; }
            set
            {
                m_profileDataset = value;
                IsNeedResize = true;
                if (m_profileDataset != null)
                {
                    m_profileDataset.DatasetSettings = ContentPresentationSettings;
                }
                TransferProfileDatasetToChildren();
            }
        }

        /// <summary>
        /// Changing the factory forces a resize before the children receive it.
        /// </summary>
        public IProfileDrawersFactory DrawerFactory
        {
            get { return m_drawerFactory; }
            set
            {
                m_drawerFactory = value;
                IsNeedResize = true;
                TransferDrawerFactoryToChildren();
            }
        }

        /// <summary>
        /// Unlike the other two setters, this one does not mark the area for resize.
        /// </summary>
        public IFogContentPresentationSettings ContentPresentationSettings
        {
            get { return m_contentPresentationSettings; }
            set
            {
                m_contentPresentationSettings = value;

                if (ProfileDataset != null)
                {
                    ProfileDataset.DatasetSettings = m_contentPresentationSettings;
                }
                TransferContentPresentationSettingsToChildren();
            }
        }

        protected virtual void TransferDrawerFactoryToChildren()
        {
            foreach (IGraphArea childArea in ChildAreas)
            {
                if (childArea is ILongitudinalProfileArea)
                {
                    ((ILongitudinalProfileArea)childArea).DrawerFactory = DrawerFactory;
                }
            }
        }

        protected virtual void TransferProfileDatasetToChildren()
        {
            foreach (IGraphArea childArea in ChildAreas)
            {
                if (childArea is ILongitudinalProfileArea)
                {
                    ((ILongitudinalProfileArea)childArea).ProfileDataset = ProfileDataset;
                }
            }
        }

        protected virtual void TransferContentPresentationSettingsToChildren()
        {
            foreach (IGraphArea childArea in ChildAreas)
            {
                if (childArea is ILongitudinalProfileArea)
                {
                    ((ILongitudinalProfileArea)childArea).ContentPresentationSettings = ContentPresentationSettings;
                }
            }
        }

        /// <summary>
        /// Null when no view port is named after the main unit.
        /// </summary>
        public IViewPort2D MainViewPort
        {
            get
            {
                if (ViewPorts.ContainsName(MainProfileUnit))
                {
                    return ViewPorts[MainProfileUnit];
                }
                return null;
            }
        }

        /// <summary>
        /// Falls back to the main unit's port. With ports named "A" and "B" and main unit "B",
        /// asking for "C" returns port "B"; with no "B" port, it returns null.
        /// </summary>
        public IViewPort2D GetViewPortForUnit(string unit)
        {
            if (ViewPorts.ContainsName(unit))
            {
                return ViewPorts[unit];
            }
            if (ViewPorts.ContainsName(MainProfileUnit))
            {
                return ViewPorts[MainProfileUnit];
            }
            
            return null;
        }

        /// <summary>
        /// Follows the dataset's own main unit once a dataset is set.
        /// </summary>
        public string MainProfileUnit
        {
            get
            {
                if(ProfileDataset == null)
                {
                    return MAIN_PROFILE_UNIT;
                }
                return ProfileDataset.MainProfileUnit;
            }
        }
        #endregion
    }
}
