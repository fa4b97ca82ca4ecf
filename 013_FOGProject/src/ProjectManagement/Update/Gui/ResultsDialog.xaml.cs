/*
 * Results window that shows a LogReport through data binding.
 */
using System.Threading;
using System.Windows;

namespace FOG.Project.ProjectManagement.Update.Gui
{
    /// <summary>
    /// Interaction logic for ResultsDialog.xaml
    /// </summary>
    public partial class ResultsDialog : Window
    {
        private LogReport m_logReport;

        public ResultsDialog()
        {
            // The culture is set before InitializeComponent so the window's localized resources
            // load in the application's UI culture.
            Thread.CurrentThread.CurrentUICulture = Common.FogCultureProvider.GetUiCulture();
            InitializeComponent();
        }

        public LogReport LogReport
        {
            get { return m_logReport; }
            set 
            { 
                // Assigning the DataContext lets the window's bindings show the new report.
                m_logReport = value;
                DataContext = value;
            }
        }
    }
}
