/*
 * Edits a list of street items held in the parameter set's dataset. A list box with add, delete,
 * rename and copy buttons picks an item, and three text boxes show and write back its name,
 * comment and abbreviation. One mediator owns both halves: the constructor wires the controls into
 * it, and loading supplies the dataset and limits before initializing it.
 */
using System;
using FOG.Interfaces;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;
using FOG.Common;
using System.Windows.Forms;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Streets
{
  partial class He7StreetsControl : FogParameterControl, IFogParameterControlHelpCode
  {
    private readonly FogParametersListToControlMediator<IHe7Street> m_mediator = new FogParametersListToControlMediator<IHe7Street>();

    public He7StreetsControl()
    {
      InitializeComponent();

      m_mediator.ListMediator = new DatasetItemListMediator<IHe7Street>
      {
        AddButton = btnAddStreet,
        DeleteButton = btnDeleteStreet,
        RenameButton = btnRenameStreet,
        CopyButton = btnCopy,
        ItemsList = this.lbStreets,
        NameManipulationStrategy = new SimpleItemNameManipulationStrategy<IHe7Street>() {  NewNameDialogText = Resources.INPUT_NEW_ITEM_NAME }
      };

      var mediator = new FogDataItemControlMediator<IHe7Street>();
      m_mediator.ItemControlsMediator = mediator;
      mediator.BindTextBoxToProperty(this.txtStreetId, (textbox, item) => textbox.Text = item.Name , (textbox, item) => item.Name = textbox.Text);
      mediator.BindTextBoxToProperty(this.txbComment , (textbox, item) => textbox.Text = item.Comment , (textbox, item) => item.Comment = textbox.Text);
      mediator.BindTextBoxToProperty(this.txbAbbreviation , (textbox, item) => textbox.Text = item.Abbreviation , (textbox, item) => item.Abbreviation = textbox.Text);
    }

    protected override void SelectDefaultItem()
    {
      m_mediator.DefaultItemId = DefaultItemId;
      m_mediator.SelectDefaultItem();
    }

    private IFogUniqueIdRowProviderDataset<IHe7Street> Dataset
    {
      // Casts ParameterSet, so a parameter set of another type throws here; during OnLoad that
      // ends in the error message below.
      get { return ((IHe7StreetsParameterSet)ParameterSet).Dataset; }
    }

    protected override void OnLoad(EventArgs e)
    {
      try
      {
        base.OnLoad(e);
        // The default id, dataset and length limit are set before Initialize, which runs after
        // base loading; any failure is shown as an error message instead of escaping the load
        // event.
        m_mediator.DefaultItemId = DefaultItemId;
        m_mediator.Dataset = Dataset;
        m_mediator.MaxIdLength = ParameterSet.MaxIdLength;
        m_mediator.Initialize();
      }
      catch (Exception ex)
      {
        CommonUtils.ShowUnknownErrorMessage(this, ex);
      }
    }

    public FogHelpCodes HelpCode
    {
      get { return FogHelpCodes.ParameterStrassen; }
    }
  }
}
