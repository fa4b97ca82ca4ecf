/*
 * Connects the controls on the simulation and dry-weather tabs to the properties of an IHe7Extran
 * item through a FogDataItemControlMediator. Each binding pairs a setter lambda, which copies item
 * values into a control, with a getter lambda, which writes the control's value back to the item.
 * Some bindings also call update helpers that enable or disable dependent controls. These helpers
 * keep the Hystem parameter set, parallel calculation and no-wave output choices consistent. The
 * dry-weather input file and abort flag decide which dry-weather controls can be edited.
 */
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.GroupFiltering;
using FOG.Project.HystemExtran7.GroupFiltering.Controls;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
	/// <summary>
	/// Parameter control for Hystem-Extran simulation parameters 
	/// </summary>
	internal partial class He7ExtranParametersControl : FogParameterControl, IFogParameterControlHelpCode, IFogStructureAware
	{
		/// <summary>
		/// Describes the simulation tab
		/// </summary>
		/// <param name="itemControlsMediator">The item controls mediator</param>
		private void DescribeSimultionTab(FogDataItemControlMediator<IHe7Extran> itemControlsMediator)
		{
			// In each binding the first lambda fills the control from the item and the second
			// writes back. A missing start is shown as DateTimeNowMinutePrecision, and the getter
			// always assigns picker.Value, so after a write-back the item holds a non-null start
			// even if it had none before.
			itemControlsMediator.BindDateTimeControlToProperty(dtSimulationStart,
			                                                   (picker, item) => picker.Value = item.SimulationStart ?? DateTimeNowMinutePrecision,
			                                                   (picker, item) => item.SimulationStart = picker.Value);

			// The end date follows the same fallback as the start: a null end is displayed as the
			// current minute and becomes non-null once the getter writes the picker value back.
			itemControlsMediator.BindDateTimeControlToProperty(dtSimulationEnd,
			                                                   (picker, item) => picker.Value = item.SimulationEnd ?? DateTimeNowMinutePrecision,
			                                                   (picker, item) => item.SimulationEnd = picker.Value);

			itemControlsMediator.BindCheckBoxToProperty(chkDryWeatherSimulation,
			                                            (checkBox, item) => checkBox.Checked = item.IncludeDryWeatherComputation,
			                                            (checkBox, item) => item.IncludeDryWeatherComputation = checkBox.Checked);

			// The checkbox is the inverse of the stored flag. OnlyDryWeatherComputation true shows
			// an unchecked surface-inflow box, and checking the box stores false.
			itemControlsMediator.BindCheckBoxToProperty(chkSurfaceInflow,
			                                            (checkBox, item) => checkBox.Checked = !item.OnlyDryWeatherComputation,
			                                            (checkBox, item) => item.OnlyDryWeatherComputation = !checkBox.Checked);

			itemControlsMediator.BindCheckBoxToProperty(chkIgnoreTimePatterns,
			                                            (checkBox, item) => checkBox.Checked = item.IgnoreTimePatterns,
			                                            (checkBox, item) => item.IgnoreTimePatterns = checkBox.Checked);

			itemControlsMediator.BindCheckBoxToProperty(chkVariableTimeStep,
			                                            (checkBox, item) => checkBox.Checked = item.VariableTimeStep,
			                                            (checkBox, item) => item.VariableTimeStep = checkBox.Checked);

			// The maximum time step is written back through DoubleValue, as is the minimum step
			// bound below.
			itemControlsMediator.BindNumericControlToProperty(nmSimulationTimeStep,
			                                                  (numericControl, item) => numericControl.Value = item.MaxSimulationTimeStep,
			                                                  (numericControl, item) => item.MaxSimulationTimeStep = numericControl.DoubleValue);

			itemControlsMediator.BindNumericControlToProperty(nmMinSimulationTimeStep,
			                                                  (numericControl, item) => numericControl.Value = item.MinSimulationTimeStep,
			                                                  (numericControl, item) => item.MinSimulationTimeStep = numericControl.DoubleValue);

			// The Courant factor is cast to a nullable double from Value rather than read through
			// DoubleValue as the time steps are.
			itemControlsMediator.BindNumericControlToProperty(nmCourantFactor,
			                                                  (numericControl, item) => numericControl.Value = item.CourantFactor,
			                                                  (numericControl, item) => item.CourantFactor = (double?) numericControl.Value);

			itemControlsMediator.BindCheckBoxToProperty(chkSkipStableState,
			                                            (checkBox, item) => checkBox.Checked = item.SkipStableState,
			                                            (checkBox, item) => item.SkipStableState = checkBox.Checked);

			itemControlsMediator.BindCheckBoxToProperty(chkQualitySimulation,
			                                            (checkBox, item) => checkBox.Checked = item.IsQualitySimulation,
			                                            (checkBox, item) => item.IsQualitySimulation = checkBox.Checked);

			// The checkbox records whether a minimum pipe length is set at all. A stored 5.0 shows
			// the box checked with 5 in the field, and a null shows it unchecked. When the box is
			// unchecked the getter stores null whatever number the field still shows.
			itemControlsMediator.Bind(new FogCheckableNumericControlBinding<IHe7Extran>(chkMinPipeLength, nmMinPipeLength)
			                          {
				                          ControlSetter = (checkbox, numericControl, item) =>
				                                          {
					                                          numericControl.Value = item.MinPipeLength;
					                                          checkbox.Checked = item.MinPipeLength.HasValue;
				                                          },
				                          ControlGetter = (checkbox, numericControl, item) =>
				                                          {
					                                          item.MinPipeLength = checkbox.Checked ? (double?) numericControl.Value : null;
				                                          }
			                          });

			// Same checkable pattern as the minimum pipe length: an unchecked box stores null, and
			// a checked box stores the field's value.
			itemControlsMediator.Bind(new FogCheckableNumericControlBinding<IHe7Extran>(chkTimeStepPipeExtension, nmTimeStepPipeExtension)
			                          {
				                          ControlSetter = (checkbox, numericControl, item) =>
				                                          {
					                                          numericControl.Value = item.TimeStepPipeExtension;
					                                          checkbox.Checked = item.TimeStepPipeExtension.HasValue;
				                                          },
				                          ControlGetter = (checkbox, numericControl, item) =>
				                                          {
					                                          item.TimeStepPipeExtension = checkbox.Checked ? (double?) numericControl.Value : null;
				                                          }
			                          });

			// A change of Hystem parameter set, from the item or from the user, re-evaluates the
			// parallel-calculation and no-wave controls.
			itemControlsMediator.BindKeyValueComboboxToProperty(cmbHystemParameterSet,
			                                                    (combo, item) =>
			                                                    {
				                                                    // The no-wave helper runs after the parallel helper,
				                                                    // so it reads the parallel flag after the parallel
				                                                    // checkbox has been set and reported.
				                                                    combo.SelectItemByValue(item.HystemParameterSetId);
				                                                    UpdateCombinedSimulationButtonAndParallelHystemSimulationCheckbox(item);
				                                                    UpdateNoWaveOutputCheckbox(item);
			                                                    },
			                                                    (combo, item) =>
			                                                    {
				                                                    // The item is updated before the helpers run,
				                                                    // because both helpers read the item's properties
				                                                    // rather than the combo.
				                                                    item.HystemParameterSetId = (string) combo.GetSelectedValue();
				                                                    UpdateCombinedSimulationButtonAndParallelHystemSimulationCheckbox(item);
				                                                    UpdateNoWaveOutputCheckbox(item);
			                                                    });

			itemControlsMediator.BindKeyValueComboboxToProperty(cmbEvaporation,
			                                                    (combo, item) => combo.SelectItemByValue(item.EvaporationId),
			                                                    (combo, item) => item.EvaporationId = (string) combo.GetSelectedValue());

			// Toggling parallel calculation re-evaluates no-wave output in both directions.
			// Turning it off disables the no-wave box and clears the item's NoWaveOutput flag.
			itemControlsMediator.BindCheckBoxToProperty(chkParallelHystemCalculation,
			                                            (checkBox, item) =>
			                                            {
				                                            checkBox.Checked = item.ParallelHystemCalculation;
				                                            UpdateNoWaveOutputCheckbox(item);
			                                            },
			                                            (checkBox, item) =>
			                                            {
				                                            // The item flag is assigned first because
				                                            // UpdateNoWaveOutputCheckbox reads
				                                            // item.ParallelHystemCalculation, not the checkbox.
				                                            item.ParallelHystemCalculation = checkBox.Checked;
				                                            UpdateNoWaveOutputCheckbox(item);
			                                            });

			itemControlsMediator.BindCheckBoxToProperty(chkNoWaveOutput,
			                                            (checkBox, item) => checkBox.Checked = item.NoWaveOutput,
			                                            (checkBox, item) => item.NoWaveOutput = checkBox.Checked);

			itemControlsMediator.BindCheckBoxToProperty(chkPollutionLoadConcentration,
			                                            (checkBox, item) => checkBox.Checked = item.PollutionLoadCalculation,
			                                            (checkBox, item) => item.PollutionLoadCalculation = checkBox.Checked);

			itemControlsMediator.BindCheckBoxToProperty(chkMeasurementDataControlElements,
			                                            (checkBox, item) => checkBox.Checked = item.MeasurementDataControlElements,
			                                            (checkBox, item) => item.MeasurementDataControlElements = checkBox.Checked);

			// The group combobox is read and written only when it has a GroupFilterCollection.
			// Without one, the displayed text is left alone and the item's GroupId is not changed.
			itemControlsMediator.Bind(new GroupComboboxBinding<IHe7Extran>(cmbGroupToSimulate)
			                          {
				                          ControlSetter = (combobox, item) =>
				                                          {
					                                          if (combobox.GroupFilterCollection != null)
					                                          {
						                                          combobox.Text = item.GroupId;
					                                          }
				                                          },
				                          ControlGetter = (combobox, item) =>
				                                          {
					                                          if (combobox.GroupFilterCollection != null)
					                                          {
						                                          item.GroupId = combobox.Text;
					                                          }
				                                          }
			                          });
		}

		/// <summary>
		/// Updates the combined simulation button and parallel hystem simulation checkbox
		/// </summary>
		/// <param name="item">The item</param>
		private void UpdateCombinedSimulationButtonAndParallelHystemSimulationCheckbox(IHe7Extran item)
		{
			// Parallel calculation depends on a Hystem parameter set. A null or empty set id
			// disables both dependent checkboxes, and the parallel flag is switched off when no set
			// is chosen; otherwise the item's own choice is kept.
			var enable = !string.IsNullOrEmpty(item.HystemParameterSetId);
			// The no-wave enabled state set here is overwritten by UpdateNoWaveOutputCheckbox,
			// which each caller in this file runs immediately afterwards.
			chkParallelHystemCalculation.Enabled = chkNoWaveOutput.Enabled = enable;
			chkParallelHystemCalculation.Checked = enable && item.ParallelHystemCalculation;
			// This reports the change made to the parallel checkbox from code to the base control,
			// since setting Checked here is not a user edit.
			OnControlUpdatedFromCode(chkParallelHystemCalculation);
		}

		/// <summary>
		/// Updates the dry weather controls enabled state
		/// </summary>
		/// <param name="item">The item</param>
		private void UpdateDryWeatherControlsEnabledState(IHe7Extran item)
		{
			// Without an item there is nothing to evaluate, and the current enabled states are
			// left as they are.
			if (item == null)
			{
				return;
			}

			// A dry-weather input file, when given, makes the init-only, abort-criteria and
			// time-step controls unavailable. An empty or null path enables them.
			var enable = string.IsNullOrEmpty(item.DryWeather.DryWeatherInputFile);

			chkDryWeatherInitOnly.Enabled = chkDryWeatherWithAbortCriteria.Enabled = gbDryWeatherTimeStep.Enabled = enable;

			// The termination criteria group needs both conditions. With no input file and the
			// abort flag set it is enabled. With an input file present, or with the abort flag
			// off, it is disabled.
			var enable2 = enable && item.DryWeather.DryWeatherWithAbortCriteria;

			gbDryWeatherTerminationCriteria.Enabled = enable2;
		}

		/// <summary>
		/// Updates the no wave output checkbox
		/// </summary>
		/// <param name="item">The item</param>
		private void UpdateNoWaveOutputCheckbox(IHe7Extran item)
		{
			// No-wave output is only available with parallel calculation. Turning parallel
			// calculation off clears the stored flag; while it is on, the user's choice is kept.
			var enable = item.ParallelHystemCalculation;
			chkNoWaveOutput.Enabled = enable;
			// Clearing the flag when parallel calculation is off means a stored true becomes
			// false. For example, parallel false and NoWaveOutput true leave NoWaveOutput false.
			item.NoWaveOutput = enable && item.NoWaveOutput;
		}

		/// <summary>
		/// Describes the dry weather tab
		/// </summary>
		/// <param name="itemControlsMediator">The item controls mediator</param>
		private void DescribeDryWeatherTab(FogDataItemControlMediator<IHe7Extran> itemControlsMediator)
		{
			// A dry-weather time step of 0 stands for "same as simulation". A stored 0 shows the
			// box checked, and a stored 30 shows it unchecked with 30 in the field. Checking the
			// box stores 0, so an unchecked box with 0 in the field reloads as checked.
			itemControlsMediator.Bind(new FogCheckableNumericControlBinding<IHe7Extran>(chkDryTimeStepSameAsSimulation, nmDryWeatherTimeStep)
			                          {
				                          ControlSetter = (checkbox, numericControl, item) =>
				                                          {
					                                          numericControl.Value = item.DryWeather.DryWeatherTimeStep;
					                                          checkbox.Checked = item.DryWeather.DryWeatherTimeStep == 0;
				                                          },
				                          ControlGetter = (checkbox, numericControl, item) =>
				                                          {
					                                          item.DryWeather.DryWeatherTimeStep = checkbox.Checked ? 0 : numericControl.DoubleValue;
				                                          }
			                          });

			// The duration is shown and parsed as text through FogValuesConverter, so the accepted
			// format is whatever TimeSpanToString and TimeSpanFromString use.
			itemControlsMediator.BindTextBoxToProperty(txtDryWeatherDuration,
			                                           (textbox, item) => textbox.Text = FogValuesConverter.TimeSpanToString(item.DryWeather.DryWeatherDuration),
			                                           (textbox, item) => item.DryWeather.DryWeatherDuration = FogValuesConverter.TimeSpanFromString(textbox.Text));

			itemControlsMediator.BindCheckBoxToProperty(chkDryWeatherInitOnly,
			                                            (checkBox, item) => checkBox.Checked = item.DryWeather.DryWeatherInitOnly,
			                                            (checkBox, item) => item.DryWeather.DryWeatherInitOnly = checkBox.Checked);
			// The minimum flow change is read back through DoubleValue.
			itemControlsMediator.BindNumericControlToProperty(nmDryWeatherMinFlowChange,
			                                                  (numericControl, item) => numericControl.Value = item.DryWeather.DryWeatherMinFlowChange,
			                                                  (numericControl, item) => item.DryWeather.DryWeatherMinFlowChange = numericControl.DoubleValue);

			// The constant time step count is read back through IntValue, since it is a whole
			// number of steps.
			itemControlsMediator.BindNumericControlToProperty(nmDryWeatherConstTimeSteps,
			                                                  (numericControl, item) => numericControl.Value = item.DryWeather.DryWeatherConstantTimeSteps,
			                                                  (numericControl, item) => item.DryWeather.DryWeatherConstantTimeSteps = numericControl.IntValue);

			// The scroller and its two numeric fields split inflow between the two manholes. A
			// null portion is shown as the type's default through GetValueOrDefault, and the
			// getter always writes scroller.Value, so a null portion becomes a value once written
			// back.
			itemControlsMediator.Bind(new FogPercentScrollerControlBinding<IHe7Extran>(slFromToManhole, nmPercentToFromManhole, nmPercentToToManhole)
			                          {
				                          ControlSetter = (percentMediator, item) => percentMediator.SetToValue(item.DryWeather.PortionInflowToManhole.GetValueOrDefault()),
				                          ControlGetter = (scroller, item) => item.DryWeather.PortionInflowToManhole = scroller.Value
			                          });

			itemControlsMediator.BindCheckBoxToProperty(chkDryWeatherIdealPumps,
			                                            (checkBox, item) => checkBox.Checked = item.DryWeather.DryWeatherIdealPumps,
			                                            (checkBox, item) => item.DryWeather.DryWeatherIdealPumps = checkBox.Checked);

			// The abort-criteria checkbox re-evaluates dry-weather enabled states in both
			// directions, so the termination criteria group follows the box right away.
			itemControlsMediator.BindCheckBoxToProperty(chkDryWeatherWithAbortCriteria,
			                                            (checkBox, item) =>
			                                            {
				                                            checkBox.Checked = item.DryWeather.DryWeatherWithAbortCriteria;
				                                            UpdateDryWeatherControlsEnabledState(item);
			                                            },
			                                            (checkBox, item) =>
			                                            {
				                                            // The item is updated before the helper runs because
				                                            // UpdateDryWeatherControlsEnabledState reads
				                                            // item.DryWeather.DryWeatherWithAbortCriteria.
				                                            item.DryWeather.DryWeatherWithAbortCriteria = checkBox.Checked;
				                                            UpdateDryWeatherControlsEnabledState(item);
			                                            });

			// Entering or clearing an input file path immediately disables or re-enables the
			// dry-weather controls listed in UpdateDryWeatherControlsEnabledState.
			itemControlsMediator.BindTextBoxToProperty(txtDryWeatherInputFile,
			                                           (textbox, item) =>
			                                           {
				                                           textbox.Text = item.DryWeather.DryWeatherInputFile;
				                                           UpdateDryWeatherControlsEnabledState(item);
			                                           },
			                                           (textbox, item) =>
			                                           {
				                                           // As with the abort flag, the path is stored on the
				                                           // item first so the helper sees the new value.
				                                           item.DryWeather.DryWeatherInputFile = textbox.Text;
				                                           UpdateDryWeatherControlsEnabledState(item);
			                                           });

			// The output file path is copied as plain text in both directions and does not affect
			// any enabled state.
			itemControlsMediator.BindTextBoxToProperty(txtDryWeatherOutputFile,
			                                           (textbox, item) => textbox.Text = item.DryWeather.DryWeatherOutputFile,
			                                           (textbox, item) => item.DryWeather.DryWeatherOutputFile = textbox.Text);
		}
	}
}
