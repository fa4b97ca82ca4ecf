/*
 * Drives the external model generator, either building a new 2D model or deriving one from an
 * existing model. Each run first checks for a <name>.model directory in the project's 2D workspace
 * and asks before overwriting it. It then exports a model definition, writes
 * Modelgenerator_Parameter.xml into that workspace and starts ModGenStarter, registering it with
 * the process manager window. Both paths write the same control-file name, so each run replaces
 * the previous file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.Export;
using FOG.Project.HystemExtran7.FOG2DTools.Utilities;
using FOG.Project.HystemExtran7.Project;
using Fog.Project.HE7Flooding2D;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.FOG2DTools.ModelGeneration
{
    class ModelGenerationManager
    {
        private const string MODELGENERATOR_PARAMETER_XML = "Modelgenerator_Parameter.xml";
        /// <summary>
        /// Only BuildModel assigns this field. WriteModelDefinition and WriteControlFile read it,
        /// so they must run after that assignment.
        /// </summary>
        private IHe7ModelGeneratorParameters m_parameters;
        private readonly ApplicationContext m_appContext;
        private readonly IFogStructure m_structure;

        public ModelGenerationManager(IFogStructure structure)
        {
            m_appContext = new ApplicationContext(structure.Application);
            m_structure = structure;
        }

        public void BuildModel(IHe7ModelGeneratorParameters parameters)
        {
            m_parameters = parameters;

            var modelOutputName = m_parameters.ModelOutputName;

            // The && short-circuits, so the dialog appears only when the target model directory
            // already exists. Any answer other than Yes stops the run before any file is written.
            if (Directory.Exists(Path.Combine(m_structure.Project.GetWorkspace2D(), modelOutputName + ".model")) 
                && m_appContext.ShowMessage(String.Format(Properties.Resources.MODEL_EXISTS_VALIDATION, modelOutputName),
                    Common.Properties.Resources.WARNING_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            // Files are written before the process is started, so the control file is on disk when
            // ModGen2D.exe receives its path.
            WriteModelDefinition();

            var controlFilePath = Path.Combine(m_structure.Project.GetWorkspace2D(), MODELGENERATOR_PARAMETER_XML);
            WriteControlFile(controlFilePath);

            StartModelGeneratorProcess(controlFilePath, modelOutputName);
        }

        public void UpdateModel(string inputModelName, string outputModelName)
        {
            // A null or empty input name gets the same error as a name with no model directory.
            if (String.IsNullOrEmpty(inputModelName))
            {
                m_appContext.ShowErrorMessage(Properties.Resources.INPUT_MODEL_DOES_NOT_EXIST);
                return;
            }
            // A model counts as existing when its directory exists. For example, input "Base" is
            // looked for as Base.model in the 2D workspace.
            if (!Directory.Exists(Path.Combine(m_structure.Project.GetWorkspace2D(), inputModelName + ".model")))
            {
                m_appContext.ShowErrorMessage(Properties.Resources.INPUT_MODEL_DOES_NOT_EXIST);
                return;
            }

            if (Directory.Exists(Path.Combine(m_structure.Project.GetWorkspace2D(), outputModelName + ".model"))
                && m_appContext.ShowMessage(String.Format(Properties.Resources.MODEL_EXISTS_VALIDATION, outputModelName),
                    Common.Properties.Resources.WARNING_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            var controlFilePath = Path.Combine(m_structure.Project.GetWorkspace2D(), MODELGENERATOR_PARAMETER_XML);

            // Uses the same order as BuildModel: definition, then control file, then the generator
            // process.
            WriteModelDefinitionForModelUpdate(outputModelName);
            WriteControlFileForModelUpdate(controlFilePath, inputModelName, outputModelName);
            StartModelGeneratorProcess(controlFilePath, outputModelName);
        }

        private void StartModelGeneratorProcess(string controlFilePath, string modelOutputName)
        {
            var starter = new ModGenStarter(controlFilePath, modelOutputName);
            // The process is started before the window is given the starter, so the window
            // receives an already running process.
            starter.Start();
            Fog2DProcessManagerFormProvider.Instance.ProcessManagerWindow.AddProcessStarter(starter);
        }

        private void WriteModelDefinition()
        {
            // For unset nullable flags, 2D runoff generation and buildings-as-elevation default to
            // off, and every other feature defaults to on.
            ModelDefinitionExportManager mde = new ModelDefinitionExportManager(m_structure)
            {
                ModelDefinitionName = m_parameters.ModelOutputName,
                Use2DHystemAreas = m_parameters.Use2DRunoffGeneration.GetValueOrDefault(false),
                UseBuildings = m_parameters.UseBuildings.GetValueOrDefault(true),
                UseBreaklines = m_parameters.UseBreaklines.GetValueOrDefault(true),
                Use2DGroundtypeAreas = m_parameters.UseGroundtypeAreas.GetValueOrDefault(true),
                UseStreetInlets = m_parameters.UseInlets.GetValueOrDefault(true),
                UseMeasures = m_parameters.UseMeasures.GetValueOrDefault(true),
                UseSpecialResolutionZones = m_parameters.UseDetailedZones.GetValueOrDefault(true),
                UseControlSections = m_parameters.UseControlSections.GetValueOrDefault(true),
                UseBoundaryConditions = m_parameters.UseBoundaryConditions.GetValueOrDefault(true),
                BuildingsAsElevation = m_parameters.BuildingsAsElevation.GetValueOrDefault(false)
            };
            mde.Export();
        }

        private void WriteModelDefinitionForModelUpdate(string outputModelName)
        {
            // An update ignores user parameters and uses fixed flags: runoff areas, buildings,
            // ground types and inlets on; breaklines, measures, resolution zones and control
            // sections off. UseBoundaryConditions is not assigned here, so it keeps the export
            // manager's own initial value.
            ModelDefinitionExportManager mde = new ModelDefinitionExportManager(m_structure)
            {
                ModelDefinitionName = outputModelName,
                Use2DHystemAreas = true,
                UseBuildings = true,
                UseBreaklines = false,
                Use2DGroundtypeAreas = true,
                UseStreetInlets = true,
                UseMeasures = false,
                UseSpecialResolutionZones = false,
                UseControlSections = false,
                BuildingsAsElevation = false
            };
            mde.Export();
        }


        /// <summary>
        /// Builds RISURSIM/modules/RisoModModule with the full meshing parameter set. Model and job
        /// name are both the output model name.
        /// </summary>
        private void WriteControlFile(string filePath)
        {
            var hydraulicDoc = new XmlDocument();

            var projectNode = hydraulicDoc.CreateElement("RISURSIM");
            hydraulicDoc.AppendChild(projectNode);

            var modules = hydraulicDoc.CreateElement("modules");
            projectNode.AppendChild(modules);

            var module = hydraulicDoc.CreateElement("RisoModModule");
            modules.AppendChild(module);
            XmlTools.CreateChildNodeWithValue(hydraulicDoc, module, "modelname", m_parameters.ModelOutputName);
            XmlTools.CreateChildNodeWithValue(hydraulicDoc, module, "jobname", m_parameters.ModelOutputName);
            XmlTools.CreateChildNodeWithValue(hydraulicDoc, module, "elevation_data_directory", m_parameters.ElevationDataDirectory);

            // Only the last folder of the project path is written. For example, a project path
            // ending in \Town gives Town.
            XmlTools.CreateChildNodeWithValue(hydraulicDoc, module, "metadata_project_name", new DirectoryInfo(m_structure.Project.ProjectPath).Name);
            XmlTools.CreateChildNodeWithValue(hydraulicDoc, module, "metadata_parameter_set_name", m_parameters.Name);
            XmlTools.CreateChildNodeWithValue(hydraulicDoc, module, "metadata_comment", m_parameters.Comment);

            // The resolution is fixed at 1.0 rather than taken from the parameters.
            XmlTools.AddDoubleChildNodeToNode(hydraulicDoc, module, "resolution", 1.0);
            XmlTools.AddDoubleChildNodeToNode(hydraulicDoc, module, "superbin_spacing", m_parameters.SuperbinSpacing);
            XmlTools.AddDoubleChildNodeToNode(hydraulicDoc, module, "generalization_distance", m_parameters.GeneralizationDistance);
            // The XML keys differ from the parameter names, for example
            // generalization_distance_edges from GeneralizationDistanceCurbs and maxtrianglesize
            // from TargetTriangleArea. This mapping is the only link between them.
            XmlTools.AddDoubleChildNodeToNode(hydraulicDoc, module, "generalization_distance_edges", m_parameters.GeneralizationDistanceCurbs);
            XmlTools.AddDoubleChildNodeToNode(hydraulicDoc, module, "snap_distance_node_to_node", m_parameters.SnapDistanceNodeNode);
            XmlTools.AddDoubleChildNodeToNode(hydraulicDoc, module, "snap_distance_node_to_edge", m_parameters.SnapDistanceNodeEdge);
            XmlTools.AddDoubleChildNodeToNode(hydraulicDoc, module, "interpolation_spacing", m_parameters.InterpolationSpacing);
            XmlTools.AddDoubleChildNodeToNode(hydraulicDoc, module, "maxtrianglesize", m_parameters.TargetTriangleArea);
            XmlTools.AddDoubleChildNodeToNode(hydraulicDoc, module, "smoothing_length", m_parameters.SmoothingLength);
            XmlTools.AddDoubleChildNodeToNode(hydraulicDoc, module, "smoothing_stretch", m_parameters.SmoothingStretch);
            XmlTools.AddDoubleChildNodeToNode(hydraulicDoc, module, "curb_uncertainty", m_parameters.CurbUncertainty);
            XmlTools.AddDoubleChildNodeToNode(hydraulicDoc, module, "delete_peaks_value", m_parameters.DeletePeaksValue);
            XmlTools.AddDoubleChildNodeToNode(hydraulicDoc, module, "sink_smooth_depth", m_parameters.SinkSmoothDepth);

            EncodingProvider.SaveToFileWithEnconcoding(hydraulicDoc, projectNode, filePath);
        }

        /// <summary>
        /// Writes a reduced control file: just model and job name plus external_tin_directory,
        /// which points the generator at the existing model instead of the elevation data.
        /// </summary>
        private void WriteControlFileForModelUpdate(string filePath, string existingModelName, string outputModelName)
        {
            var hydraulicDoc = new XmlDocument();

            var projectNode = hydraulicDoc.CreateElement("RISURSIM");
            hydraulicDoc.AppendChild(projectNode);

            var modules = hydraulicDoc.CreateElement("modules");
            projectNode.AppendChild(modules);

            var module = hydraulicDoc.CreateElement("RisoModModule");
            modules.AppendChild(module);

            var modelNameNode = hydraulicDoc.CreateElement("modelname");
            modelNameNode.InnerText = outputModelName;
            module.AppendChild(modelNameNode);

            var jobNameNode = hydraulicDoc.CreateElement("jobname");
            jobNameNode.InnerText = outputModelName;
            module.AppendChild(jobNameNode);

            var tinNode = hydraulicDoc.CreateElement("external_tin_directory");
            // The name is relative, so "Base" becomes Base.model with no workspace path in front.
            tinNode.InnerText = existingModelName + ".model";
            module.AppendChild(tinNode);

            EncodingProvider.SaveToFileWithEnconcoding(hydraulicDoc, projectNode, filePath);
        }
    }
}
