/*
 * Builds a .2dr rain series file for a 2D model from rasters in a GALMEVIK geodatabase. The public
 * CreateRainSeries collects the inputs from a dialog and runs the private overload under a
 * progress dialog. The overload validates the inputs, asks before replacing an existing file,
 * opens the model's Topo feature class and picks a calculator by method. It computes series per
 * index and per building, then writes both together with the model guid from GetOrSetModelGuid.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Project;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
    public class GalmevikRainSeriesCreator
    {
        private readonly ApplicationContext m_appContext;
        private readonly IFogStructure m_structure;

        public GalmevikRainSeriesCreator(IFogStructure structure)
        {
            m_structure = structure;
            m_appContext = new ApplicationContext(structure.Application);
        }

        public void CreateRainSeries()
        {
            string galmevikGeodatabasePath = null;
            string modelName = null;
            string rainSeriesFileName = null;
            var calculationMethod = ERainseriesCalculationMethod.Simple;
            using (Create2DRainSeriesDialog dialog = new Create2DRainSeriesDialog(m_structure.Project))
            {
                // On cancel nothing is validated or written.
                if (dialog.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
                    return;
                galmevikGeodatabasePath = dialog.GalmevikGeodatabasePath;
                modelName = dialog.ModelName;
                rainSeriesFileName = dialog.RainSeriesFile;
                calculationMethod = dialog.CalculationMethod;
            }

            using (IFogProgressBar progressBar = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd))
            {
                CreateRainSeries(modelName, galmevikGeodatabasePath, rainSeriesFileName, calculationMethod, progressBar);
            }
        }

        private void CreateRainSeries(string modelName, string galmevikGeodatabasePath, string rainSeriesFileName, ERainseriesCalculationMethod calculationMethod, IFogProgressBar progressBar)
        {
            // All three inputs are checked before any file or workspace is opened.
            if (string.IsNullOrEmpty(modelName))
            {
                throw new FogValidationException("No 2D model specified");
            }

            if (!FileSystemContext.Default.DirectoryExists(galmevikGeodatabasePath))
            {
                throw new FogValidationException("GALMEVIK Geodatabase directory must exist");
            }

            if (string.IsNullOrEmpty(rainSeriesFileName))
            {
                throw new FogValidationException("No rain series file name specified");
            }


            // The file goes into the project's 2D workspace with .2dr appended, so the name Storm1
            // becomes Storm1.2dr there.
            var rainSeries2DFilePath = Path.Combine(m_structure.Project.GetWorkspace2D(), rainSeriesFileName + ".2dr");
            if (FileSystemContext.Default.FileExists(rainSeries2DFilePath))
            {
                if (
                    CommonUtils.ShowYesNoQuestion(m_appContext.ApplicationWnd,
                            string.Format("Rain series file {0} already exists. Do you want to replace it?",
                                rainSeries2DFilePath)) != DialogResult.Yes)
                {
                    // Declining returns without error and leaves the existing file untouched.
                    return;
                }
            }

            // The model folder is the model name plus .model and must contain Model2D.gdb with a
            // Topo feature class.
            var modelDirectoryName = modelName + ".model";
            var modelDirectoryPath = Path.Combine(m_structure.Project.GetWorkspace2D(), modelDirectoryName);
            // Runs before Topo is opened, so a guid.txt may be created even if a later step fails.
            var modelGuid = GetOrSetModelGuid(modelDirectoryPath);
            var topoFc =
                GdbUtils.OpenFeatureClassFromWorkspace(
                    GdbUtils.OpenWorkspaceFromFile(Path.Combine(modelDirectoryPath, "Model2D.gdb")), "Topo");
            var rasterWorkspace = GdbUtils.OpenGeodatabaseBasedRaterWorkspace(galmevikGeodatabasePath);

            IHe7RainSeries2DCalculator rainSeriesCalculator;
            // SimpleFog82 and Simple each select a quick calculator; any other method uses
            // RainSeriesCalculator.
            switch (calculationMethod)
            {
                case ERainseriesCalculationMethod.SimpleFog82:
                    rainSeriesCalculator = new QuickRainSeriesCalculatorAsInFog82();
                    break;
                case ERainseriesCalculationMethod.Simple:
                    rainSeriesCalculator = new QuickRainSeriesCalculator();
                    break;
                default:
                    rainSeriesCalculator = new RainSeriesCalculator();
                    break;
            }

            // The progress is split into two shares, one per calculation. Each share coverer is
            // disposed before the next one is created.
            progressBar.PrepareSimpleTaskSharing(2);
            System.Collections.Generic.IDictionary<int, double[]> index2RainSeries;
            using (IFogProgressBar shareProgressBar = progressBar.CreateShareCoverer())
            {
                index2RainSeries = rainSeriesCalculator.GetRainSeriesFromRasters(rasterWorkspace, topoFc, shareProgressBar);
            }
            var buildingRainSeriesCalculator = new QuickBuildingRainSeriesCalculator(m_structure);
            System.Collections.Generic.IDictionary<string, double[]> buildingId2RainSeries;
            using (IFogProgressBar shareProgressBar = progressBar.CreateShareCoverer())
            {
                buildingId2RainSeries = buildingRainSeriesCalculator.GetBuildingRainSeriesFromRasters(rasterWorkspace, shareProgressBar);
            }
            var writer = new RainSeries2DWriter();
            // File.Create runs only after both calculations finish, so a failure in them leaves an
            // existing file unchanged. Once it runs, an existing file is truncated.
            using (
                var fileStream = File.Create(rainSeries2DFilePath))
            {
                writer.WriteToStream(index2RainSeries, buildingId2RainSeries, modelGuid, fileStream);
            }
        }

        /// <summary>
        /// Returns the full text of guid.txt as read, without trimming. If there is no file, it
        /// writes a new guid and returns it, so later runs for the same model reuse that value.
        /// </summary>
        private string GetOrSetModelGuid(string modelDirectoryPath)
        {
            string fileName = "guid.txt";
            var filePath = Path.Combine(modelDirectoryPath, fileName);
            if (FileSystemContext.Default.FileExists(filePath))
            {
                return File.ReadAllText(filePath);
            }

            var newGuid = Guid.NewGuid().ToString();
            File.WriteAllText(filePath,newGuid);
            return newGuid;
        }
    }
}
