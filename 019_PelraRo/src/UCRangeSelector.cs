/*
 * Links a date range slider, two date fields and a step selector to a FlexChart and a
 * MessdatenBindingList, keeping the list's filter, the chart's X axis and the controls in step.
 * All positions are OLE Automation dates, that is days as a double, so one second is 1/86400 and
 * minutes become fractions of a day. Init must come before BindData, since BindData and the
 * handlers write to the chart axis. The settingFilter flag mutes rangeSlider_ValueChanged while
 * the code moves the slider itself, so the list is not refiltered by intermediate values.
 */
using C1.Win.C1Input;
using System;
using System.Windows.Forms;
using C1.Win.Chart;

namespace PelraRo
{
    public partial class UCRangeSelector : UserControl
    {
        public UCRangeSelector()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Step size chosen with the trackbar; until the trackbar is scrolled it holds the enum's
        /// default value.
        /// </summary>
        private NZeitraum zeitraum;

        private C1.Win.Chart.FlexChart chart;
        private MessdatenBindingList liste;

        /// <summary>
        /// Extra width in days added past the last date; set by SetIntervallbreite.
        /// </summary>
        private double intervallbreite;

        /// <summary>
        /// Cached result of SetButtons: true only with a bound list of more than one unfiltered row
        /// and the filter box checked.
        /// </summary>
        private bool allowRangeSelect;

        private bool settingFilter;

        /// <summary>
        /// One second in days, about 0.0000116.
        /// </summary>
        private readonly double sekunde = 1.0d / (24d *60 * 60);


        public void Init(C1.Win.Chart.FlexChart chart)
        {
            this.chart = chart;
            SetButtons();
        }

        /// <summary>
        /// Minutes to days: 15 gives 15/1440, about 0.0104.
        /// </summary>
        public void SetIntervallbreite(int intervall)
        {
            intervallbreite = intervall * (1.0 /24/60);
        }

        /// <summary>
        /// Setting Checked raises chkFiltern_CheckedChanged when the value changes, so the list may
        /// be filtered before the rest of this method runs.
        /// </summary>
        public void BindData(MessdatenBindingList liste)
        {
            this.liste = liste;
            chkFiltern.Checked = liste.IsFiltered;
            if (liste.UnfilterdCount == 0)
            {
                chkFiltern.Checked = false;
            }
            RangeChanged();

            // settingFilter is false here, so any ValueChanged raised by these assignments reaches
            // rangeSlider_ValueChanged and refilters the list.
            if (allowRangeSelect)
            {
                DateTime filterEnd = liste.FilterEnd;
                // DateTime.MinValue marks an open filter bound, the same marker
                // chkFiltern_CheckedChanged writes to clear the filter.
                if (liste.FilterBegin != DateTime.MinValue)
                {
                    rangeSlider.LowerValue = liste.FilterBegin.ToOADate();
                }
                else
                {
                    rangeSlider.LowerValue = rangeSlider.Minimum;
                }
                if (filterEnd != DateTime.MinValue)
                {
                    // The slider's upper end is set one second past the filter end.
                    rangeSlider.UpperValue = filterEnd.ToOADate() + sekunde;
                }
                else
                {
                    rangeSlider.UpperValue = rangeSlider.Maximum;
                }
            }
            else
            {
                if (this.liste.UnfilterdCount > 0)
                {
                    SetRangeMinMax();
                    rangeSlider.LowerValue = rangeSlider.Minimum;
                    rangeSlider.UpperValue = rangeSlider.Maximum;
                }
            }
            chart.AxisX.Min = rangeSlider.LowerValue;
            chart.AxisX.Max = rangeSlider.UpperValue;
        }

        /// <summary>
        /// True disables the filter box and clears both date fields; false only enables the box
        /// again.
        /// </summary>
        public void DisableAnzeigeFiltern(bool OK)
        {
            if (OK == true)
            {
                this.chkFiltern.Enabled = false;
                this.txtVon.Value = null;
                this.txtBis.Value = null;
            }
            else
	        {
                this.chkFiltern.Enabled = true;
	        } 
        }

        /// <summary>
        /// Every range control shares the one allowRangeSelect flag, so they are enabled or
        /// disabled together.
        /// </summary>
        private void SetButtons()
        {
            allowRangeSelect = liste != null && liste.UnfilterdCount > 1 && chkFiltern.Checked;
            this.btnRight.Enabled = this.rangeSlider.Enabled = this.btnLeft.Enabled = this.cmdSetFilter.Enabled = this.schrittweite.Enabled = this.txtBis.Enabled = this.txtVon.Enabled = allowRangeSelect;
            
        }


        /// <summary>
        /// The bounds are first widened to the full double range so that neither new bound can
        /// conflict with the old one, for example a new Minimum above the current Maximum. Maximum
        /// is the last date plus one second plus intervallbreite: a last date of 45000.5 with 15
        /// minutes gives about 45000.5104.
        /// </summary>
        private void SetRangeMinMax()
        {
            settingFilter = true;
            rangeSlider.Minimum = Double.MinValue;
            rangeSlider.Maximum = Double.MaxValue;
            if (liste.UnfilterdCount > 0)
            {
                rangeSlider.Minimum = liste.GetMinDate().ToOADate();                
                rangeSlider.Maximum = liste.GetMaxDate().ToOADate() + sekunde + intervallbreite;
            }
            else
            {
                rangeSlider.Minimum = 0;
                rangeSlider.Maximum = 1;
            }
            settingFilter = false;
        }

 

        /// <summary>
        /// Without range selection the date fields show the whole data extent, or stay empty when
        /// nothing is bound.
        /// </summary>
        public void RangeChanged()
        {
            SetButtons();
            if (allowRangeSelect)
            {
                SetRangeMinMax();          
            }
            else
            {
                if (liste != null && liste.UnfilterdCount > 0)
                {
                    txtVon.Value = liste.GetMinDate();
                    txtBis.Value = liste.GetMaxDate();                    
                }
                else
                {
                    txtVon.Value = null;
                    txtBis.Value = null;
                }
            }

        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            // If no enum member equals the trackbar value, zeitraum keeps its previous value.
            foreach (NZeitraum item in Enum.GetValues(typeof(NZeitraum)))
            {
                if (item == (NZeitraum)schrittweite.Value)
                {
                    zeitraum = item;
                }
            }

            rangeSlider.SmallChange = GetSmallChangeRangeSelector();
        }


        /// <summary>
        /// Returns the step in days; months count as 30 days and years as 365. An unmatched
        /// zeitraum gives 0, which makes the shift buttons do nothing.
        /// </summary>
        private double GetSmallChangeRangeSelector()
        {
            TimeSpan timeSpan;
            switch (zeitraum)
            {
                case NZeitraum.Stund:
                    timeSpan = new TimeSpan(1, 0, 0);
                    break;
                case NZeitraum.Tag:
                    timeSpan = new TimeSpan(1, 0, 0, 0);
                    break;
                case NZeitraum.Woche:
                    timeSpan = new TimeSpan(7, 0, 0, 0);
                    break;
                case NZeitraum.Monat:
                    timeSpan = new TimeSpan(30, 0, 0, 0);
                    break;
                case NZeitraum.Jahr:
                    timeSpan = new TimeSpan(365, 0, 0, 0);
                    break;
                default:
                    timeSpan = new TimeSpan(0, 0, 0);
                    break;
            }

            return timeSpan.TotalDays;
        }

        /// <summary>
        /// Writes the slider's position to the chart axis, the list filter and the date fields.
        /// </summary>
        private void rangeSlider_ValueChanged(object sender, EventArgs e)
        {
            if (this.settingFilter)
            {
                return;
            }
            DateTime von = DateTime.FromOADate(rangeSlider.LowerValue);
            DateTime bis = DateTime.FromOADate( rangeSlider.UpperValue);
            chart.AxisX.Min =  rangeSlider.LowerValue;
            chart.AxisX.Max = rangeSlider.UpperValue;
            liste.SetFilter(von, bis);           
            txtVon.Value = von;
            txtBis.Value = bis;          
        }

        /// <summary>
        /// Both date fields must hold a value, since they are cast to DateTime. The list is
        /// filtered with the exact dates, while the slider's upper end gets the extra second.
        /// </summary>
        private void cmdSetFilter_Click(object sender, EventArgs e)
        {
            settingFilter = true;
            try
            {
                this.rangeSlider.LowerValue = ((DateTime)txtVon.Value).ToOADate();
                this.rangeSlider.UpperValue = ((DateTime)txtBis.Value).ToOADate() + sekunde;
                chart.AxisX.Min = this.rangeSlider.LowerValue;
                chart.AxisX.Max = this.rangeSlider.UpperValue; 
                liste.SetFilter((DateTime)txtVon.Value, (DateTime)txtBis.Value);
            }
            finally
            {
                settingFilter = false;
            }
        }


        /// <summary>
        /// The step is cut so LowerValue stays at or above Minimum: Lower 100.2, Minimum 100 and a
        /// one day step give a step of 0.2. Lower moves first so it never passes Upper; both moves
        /// keep the window width.
        /// </summary>
        private void btnLeft_Click(object sender, EventArgs e)
        {
            double step = GetSmallChangeRangeSelector();
            if (rangeSlider.LowerValue - step < rangeSlider.Minimum)
            {
                step = rangeSlider.LowerValue - rangeSlider.Minimum;
            }
            rangeSlider.LowerValue -= step;
            rangeSlider.UpperValue -= step;

        }

        /// <summary>
        /// Mirror of btnLeft_Click: the step is cut at Maximum, and Upper moves first so Lower
        /// never passes it.
        /// </summary>
        private void btnRight_Click(object sender, EventArgs e)
        {
            double step = GetSmallChangeRangeSelector();
            if (rangeSlider.UpperValue + step > rangeSlider.Maximum)
            {
                step = rangeSlider.Maximum - rangeSlider.UpperValue;
            }
            rangeSlider.UpperValue += step;
            rangeSlider.LowerValue += step;
        }

        private void chkFiltern_CheckedChanged(object sender, EventArgs e)
        {
            if(liste == null)
            {
                return;

            }
            // On checking, the bounds are rebuilt from the data and the selection is repaired:
            // below Minimum it becomes the full range, and a zero width range is widened by one
            // step, or to Maximum when it sits at Minimum.
            if (chkFiltern.Checked)
            {
                SetRangeMinMax();
                if (rangeSlider.LowerValue < rangeSlider.Minimum)
                {
                    rangeSlider.LowerValue = rangeSlider.Minimum;
                    rangeSlider.UpperValue = rangeSlider.Maximum;

                }
                else if (rangeSlider.LowerValue == rangeSlider.UpperValue)
                {
                    if (rangeSlider.LowerValue == rangeSlider.Minimum)
                    {
                        rangeSlider.UpperValue = rangeSlider.Maximum;
                    }
                    else
                    {

                        double step = GetSmallChangeRangeSelector();
                        if (rangeSlider.UpperValue + step > rangeSlider.Maximum)
                        {
                            step = rangeSlider.Maximum - rangeSlider.UpperValue;
                        }
                        rangeSlider.UpperValue += step;
                    }

                }

                var von = DateTime.FromOADate(rangeSlider.LowerValue);
                var bis = DateTime.FromOADate(rangeSlider.UpperValue);
                liste.SetFilter(von, bis);

 
                txtVon.Value = von;
                txtBis.Value = bis;
                chart.AxisX.Min = rangeSlider.LowerValue;
                chart.AxisX.Max = rangeSlider.UpperValue;
            }
            else
            {
                // Passing MinValue for both bounds clears the filter; the axis then shows the
                // slider's full bounds.
                liste.SetFilter(DateTime.MinValue, DateTime.MinValue);
                txtVon.Value = liste.GetMinDate();
                txtBis.Value = liste.GetMaxDate();
                chart.AxisX.Min = rangeSlider.Minimum;
                chart.AxisX.Max = rangeSlider.Maximum;

            }


            // Runs last so the controls follow the new checkbox state.
            SetButtons();
        }
    }
}
