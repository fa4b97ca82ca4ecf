/*
 * Carries the details of a single factor change in a variation table, including the step, its
 * index, and the old and new factor values.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
	internal class He7DryWeatherFlowVariationFactorChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Step and NewFactor are copied from stepFactor when the object is built. Later edits to
		/// that step factor do not show up in these arguments.
		/// </summary>
		public He7DryWeatherFlowVariationFactorChangedEventArgs(int stepIndex, He7DryWeatherFlowStepFactor stepFactor, double oldFactor, IFogSpecialObjectTableColumn column)
		{
			StepIndex = stepIndex;
			Step = stepFactor.Step;
			OldFactor = oldFactor;
			NewFactor = stepFactor.Factor;
			Column = column;
		}

		public int StepIndex { get; private set; }

		public double Step { get; private set; }

		public double OldFactor { get; private set; }

		public double NewFactor { get; private set; }

		public IFogSpecialObjectTableColumn Column { get; private set; }
	}
}
