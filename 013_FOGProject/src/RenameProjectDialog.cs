using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using FOG.Interfaces;
using FOG.Project.ProjectManagement;
using FOG.Common;

namespace FOG.Project
{
	/// <summary>
	///  A dialog window where user can specify a FOG workspace name for a project.
	/// </summary>
	partial class RenameProjectDialog : StandardApplicationDialog
	{
		private IFogFileSystem m_fileSystem;
		private IFogProjectRepository m_repository;
		
		private string m_NoValueText = Common.Properties.Resources.NO_VALUE;
		
		private string m_newProjectPath = null;
		public string NewProjectPath
		{
			get {return m_newProjectPath;}
		}
		
		private bool m_myPCProjectExists = true;
		private bool m_serverProjectExists = true;

		/// <summary>
		///  Initializes and returns a new instance of the <c> RenameProjectDialog </c> class.
		/// </summary>
		/// <param name="repository"> Reference to the FOG project repository instance to work with. </param>
		public RenameProjectDialog(IFogProjectRepository repository)
		{
			InitializeComponent();
			m_repository = repository;
			m_fileSystem = new FogWorkspaceFileSystem(m_repository.ConfigurationManager);
		}

		/// <summary>
		///  Checks the given value with value of property of FOG project instance metadata object
		///  which is the desendant of the <c> IFogObjectMetadata </c> interface.
		/// </summary>
		/// <param name="fogName"> Name of the property of the 'IFogObjectMetadata' instance to test. </param>
		/// <param name="controlValue"> Given value for comparison. </param>
		/// <returns><c> True </c> if equal, <c> false </c> otherwise. </returns>
		private bool EqualValues(string fogName, string controlValue)
		{
			try
			{
				return m_repository.CurrentProject.Metadata.GetStringValueOrEmpty(fogName) == controlValue;
			}
			catch (Exception error)
			{
#if DEBUG
				System.Diagnostics.Debug.WriteLine(error.ToString());
#endif
				return false;
			}
		}

		/// <summary>
		///  Populates the city combo box of the dialog window with lists of city folders.
		/// </summary>
		private void LoadCityCombo()
		{
			try
			{
				cityComboBox.Items.Clear();
				DirectoryInfo[] cityDirs = m_fileSystem.GetAllCityFolders(m_repository.WorkspaceDir.FullName);
				cityComboBox.Items.AddRange(cityDirs);
				String projectCityCatalogue = m_repository.CurrentProject.Metadata.CityCatalogue;

				foreach (DirectoryInfo currCityDir in cityDirs)
				{
					if (currCityDir.Name == projectCityCatalogue.ToString())
					{
						cityComboBox.SelectedItem = currCityDir;
						break;
					}
				}
			}
			catch (Exception error)
			{
				cityComboBox.Items.Clear();
#if DEBUG
				System.Diagnostics.Debug.WriteLine(error.ToString());
#endif
			}
		}

		/// <summary>
		///  Populates the model catalogue combo box of the dialog window with lists of model catalogue folders.
		/// </summary>
		private void LoadModelCatalogueCombo()
		{
			try
			{
				modelCatalogueComboBox.Items.Clear();
				DirectoryInfo[] modelCatDirs = m_fileSystem.GetAllModelCatalogueFolders(cityComboBox.SelectedItem as DirectoryInfo);
				if (modelCatDirs != null)
				{
                    modelCatalogueComboBox.Items.AddRange(modelCatDirs);
                }
                String projectModelCatalogue = m_repository.CurrentProject.Metadata.ModelCatalogue;

                foreach (DirectoryInfo currModelCatDir in modelCatDirs)
                {
                    if ( currModelCatDir.Name == projectModelCatalogue.ToString() )
                    {
                        modelCatalogueComboBox.SelectedItem = currModelCatDir;
                        break;
                    }
                }
            }
            catch (Exception error)
            {
                modelCatalogueComboBox.Items.Clear();
#if DEBUG
                System.Diagnostics.Debug.WriteLine(error.ToString());
#endif
            }
        }

		/// <summary>
		///  Populates the project/model name edit box of the dialog window.
		/// </summary>
		private void LoadModelNameEditBox()
		{
			try
			{
                modelNameEditBox.Text = m_repository.CurrentProject.Metadata.ModelName;
			}
			catch (Exception error)
			{
#if DEBUG
				System.Diagnostics.Debug.WriteLine(error.ToString());
#endif
			}
		}

		/// <summary>
		///  Updates the text content of the model full path edit box of the dialog window
		///  with respect to the selected/given by user combos and edit box values.
		/// </summary>
		private void UpdateModelFullPathEditBox()
		{
			try
			{
                string _filename = Path.Combine
					( (modelCatalogueComboBox.SelectedItem as DirectoryInfo).FullName, 
                      modelNameEditBox.Text
					);
                modelFullPathEditBox.Text = _filename;
                UpdateOKButtonStatus();
			}
			catch (Exception error)
			{
#if DEBUG
				System.Diagnostics.Debug.WriteLine(error.ToString());
#endif
				modelFullPathEditBox.Text = m_NoValueText;
			}
		}
		
		/// <summary>
		///  Updates state of the 'OK' button of the dialog.
		/// </summary>
		private void UpdateOKButtonStatus()
		{
			okButton.Enabled = (modelNameEditBox.Text.Length > 0) && !m_serverProjectExists && !m_myPCProjectExists
				&& modelFullPathEditBox.Text != m_NoValueText;
		}

		/// <summary>
		///  Processes the event of change of content of the project/model name edit box.
		/// </summary>
		/// <param name="sender"> Instance of the edit box control initiated event. </param>
		/// <param name="e">
		/// Contains information about the event being processed.
		/// </param>
		private void modelNameEditBox_TextChanged(object sender, EventArgs e)
		{
			DirectoryInfo _modelDirInfo = null;

			if (modelNameEditBox.TextLength > 0)
			{
				//validate the model name
				if (!FileSystemContext.Default.IsFileNameValid(modelNameEditBox.Text))
				{
					modelNameEditBox.Undo();
					ShowTooltip(modelNameEditBox, Common.Properties.Resources.WRONG_CHAR_TEXT);
					return;
				}

				// clear tooltip
				ShowTooltip(modelNameEditBox, null);
				modelNameEditBox.ClearUndo();
			}
			
			this.UpdateModelFullPathEditBox();
			try
			{
                if (modelNameEditBox.Text.Length > 0)
                {
                    _modelDirInfo = new DirectoryInfo(modelFullPathEditBox.Text);
                    m_myPCProjectExists = m_fileSystem.IsProjectDirectoryStructureConsistent(_modelDirInfo);
                    m_serverProjectExists = this.m_repository.ServerRepository.ContainsByTheSamePath(m_repository.CurrentProject, modelNameEditBox.Text);
				}
				else
				{
					m_myPCProjectExists = false;
					m_serverProjectExists = false;
				}
			}
			catch (Exception)
			{
				m_myPCProjectExists = false;
				m_serverProjectExists = false;
			}
			
			if (m_myPCProjectExists && m_serverProjectExists)
			{
				modelNameEditBox.BackColor = System.Drawing.Color.Yellow;
				ShowTooltip(modelNameEditBox, FOG.Common.Properties.Resources.SERVER_AND_LOCAL_PROJECTS_WITH_THIS_NAME_EXIST);
			}
			else if (m_myPCProjectExists)
			{
				modelNameEditBox.BackColor = System.Drawing.Color.Yellow;
				ShowTooltip(modelNameEditBox, FOG.Common.Properties.Resources.LOCAL_PROJECT_ALREADY_EXISTS);
			}
			else if (m_serverProjectExists)
			{
				modelNameEditBox.BackColor = System.Drawing.Color.Yellow;
				ShowTooltip(modelNameEditBox, FOG.Common.Properties.Resources.SERVER_NAME_EXISTS);
			}
			else
			{
				modelNameEditBox.BackColor = System.Drawing.Color.Empty;
				ShowTooltip(modelNameEditBox, null);
			}

            this.UpdateOKButtonStatus();
		}

		/// <summary>
		///  Processes the 'OK' button click.
		/// </summary>
		/// <param name="sender"> Instance of the 'OK' button control initiated event. </param>
		/// <param name="e">
		/// Contains information about the event being processed.
		/// </param>
		private void okButton_Click(object sender, EventArgs e)
		{
            m_newProjectPath = modelFullPathEditBox.Text;
        }

		/// <summary>
		///  Processes the 'RenameProjectDialog' window load event.
		/// </summary>
		/// <param name="sender"> Instance of the 'RenameProjectDialog' window control initiated event. </param>
		/// <param name="e">
		/// Contains information about the event being processed.
		/// </param>
		private void RenameProjectDialog_Load(object sender, EventArgs e)
		{
            this.LoadCityCombo();
            this.LoadModelCatalogueCombo();
            this.LoadModelNameEditBox();
            this.UpdateModelFullPathEditBox();
		}

		/// <summary>
		///  Processes the event of change of 'city catalogues' combo box selected item.
		/// </summary>
		/// <param name="sender"> Instance of the combo box control initiated event. </param>
		/// <param name="e">
		/// Contains information about the event being processed.
		/// </param>
		private void cityComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
            this.LoadModelCatalogueCombo();
            this.modelNameEditBox_TextChanged(modelNameEditBox, EventArgs.Empty);
		}

		/// <summary>
		///  Processes the event of change of 'model catalogues' combo box selected item.
		/// </summary>
		/// <param name="sender"> Instance of the combo box control initiated event. </param>
		/// <param name="e">
		/// Contains information about the event being processed.
		/// </param>
		private void modelCatalogueComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
            this.modelNameEditBox_TextChanged(modelNameEditBox, EventArgs.Empty);
        }

		/// <summary>
		///  Shows tooltip of the specified text box with error message.
		/// </summary>
		/// <param name="textBox"> Text box control initiated the call. </param>
		/// <param name="message"> Message to display. </param>
		private void ShowTooltip(TextBox textBox, String message)
		{
			try
			{
				if (String.IsNullOrEmpty(message))
				{
                    toolTip.SetToolTip(textBox, String.Empty);
                    toolTip.Hide(textBox);
                    return;
                }

                System.Drawing.Point location = new System.Drawing.Point(0, textBox.Height);
                toolTip.Show(message, textBox, location);
            }
            catch (Exception e)
            {
#if DEBUG
                System.Diagnostics.Debug.Write(e.ToString());
#endif
            }

        }
    }
}
