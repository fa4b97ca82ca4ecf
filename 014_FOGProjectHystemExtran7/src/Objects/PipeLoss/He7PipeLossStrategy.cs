/*
 * Runs hydraulic loss calculations for one pipe loss object by mirroring it and its parent pipe
 * into a native RohrDO. Each public Compute method rebuilds that native pipe from the pipe, the
 * loss fields and the linked manholes. It then runs one calculation on it and writes every loss
 * field back to the loss object without validation. PipeLossObject must be set first; while it is
 * null, every Compute call returns without effect. CalculateRoughnessValuePriorToSet repeats the
 * roughness step until the full-flow velocity settles.
 */
using System;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.Objects.Pipe;
using FOG.Project.Objects;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.Objects.PipeLoss
{
	internal class He7PipeLossStrategy
	{

		/// <summary>
		/// Converts project pipe objects into native pipes; it is reused for this pipe and for its
		/// neighbouring pipes.
		/// </summary>
		private readonly He7NativePipeCrossSectionAreaCalculator m_nativePipeCrossSectionCalculator;

		/// <summary>
		/// The loss object being edited; its Parent is treated as the pipe whose data feeds the
		/// calculations.
		/// </summary>
		public IFogObject PipeLossObject { get; set; }

		private IFogObject PipeObject
		{
			get
			{
				return this.PipeLossObject.Parent;
			}
		}

		private IHe7SettingsManager SettingsManager
		{
			get
			{
				// Casts the project settings manager; the street inlet and sewer connection counts
				// read their per-100 rates from it.
				return (IHe7SettingsManager)this.PipeLossObject.Group.GroupFactory.Project.SettingsManager;
			}
		}

		private RohrDO NativePipe { get; set; }

		public He7PipeLossStrategy()
		{
			// Holds an empty native pipe until the first Compute call replaces it in
			// UpdateNativePipe.
			this.NativePipe = new RohrDO();
			this.m_nativePipeCrossSectionCalculator = new He7NativePipeCrossSectionAreaCalculator();
		}

		private void UpdateNativePipe()
		{
			bool conversionFlag;
			// Replaces the native pipe on every call, so values left from an earlier calculation
			// do not carry over; the conversion flag is not used.
			this.NativePipe = this.m_nativePipeCrossSectionCalculator.ConvertObjectToHeNativePipe(this.PipeObject, out conversionFlag);
			this.NativePipe.Name = this.PipeLossObject.GetValue<string>("Name");
			// Empty numeric fields become zero; the two boolean fields, NormalManhole and
			// JunctionStructure, default to true instead.
			this.NativePipe.HaltungVerlustExt_FaktorVoll = this.PipeLossObject.GetNullableValue<double>("FactorFull").GetValueOrDefault();
			this.NativePipe.HaltungVerlustExt_EinzelrohrLaenge = this.PipeLossObject.GetNullableValue<double>("LengthSinglePipe").GetValueOrDefault();
			this.NativePipe.HaltungVerlustExt_EinzelrohrAnzahl = this.PipeLossObject.GetNullableValue<int>("NumberSinglePipe").GetValueOrDefault();
			this.NativePipe.HaltungVerlustExt_VerlBeiwEinzelrohr = this.PipeLossObject.GetNullableValue<double>("LossSinglePipe").GetValueOrDefault();
			this.NativePipe.HaltungVerlustExt_RohrverbAnzahl = this.PipeLossObject.GetNullableValue<int>("NumberPipeConn").GetValueOrDefault();
			this.NativePipe.HaltungVerlustExt_VerlBeiwertRohrverb = this.PipeLossObject.GetNullableValue<double>("LossPipeConn").GetValueOrDefault();
			this.NativePipe.HaltungVerlustExt_HausAnschlDurchmesser = this.PipeLossObject.GetNullableValue<int>("DiameterSewerConn").GetValueOrDefault();
			this.NativePipe.HaltungVerlustExt_StrassenEinlDurchmesser = this.PipeLossObject.GetNullableValue<int>("DiameterStreetInlet").GetValueOrDefault();
			this.NativePipe.HaltungVerlustExt_StrassenEinlAnzahl = this.PipeLossObject.GetNullableValue<int>("NumberStreetInlet").GetValueOrDefault();
			this.NativePipe.HaltungVerlustExt_VerlBeiWertStrEinlauf = this.PipeLossObject.GetNullableValue<double>("LossStreetInlet").GetValueOrDefault();
			this.NativePipe.HaltungVerlustExt_VerlBeiwertRohr = this.PipeLossObject.GetNullableValue<double>("LossPipe").GetValueOrDefault();
			this.NativePipe.HaltungVerlustExt_Regelschacht = this.PipeLossObject.GetNullableValue<bool>("NormalManhole").GetValueOrDefault(true);
			this.NativePipe.HaltungVerlustExt_WinkelSchacht = this.PipeLossObject.GetNullableValue<double>("AngleManhole").GetValueOrDefault();
			this.NativePipe.HaltungVerlustExt_VerlBeiwertSchacht = this.PipeLossObject.GetNullableValue<double>("LossManhole").GetValueOrDefault();
			this.NativePipe.HaltungVerlustExt_SummeRaubeiwert = this.PipeLossObject.GetNullableValue<double>("SumRoughness").GetValueOrDefault();
			this.NativePipe.HaltungVerlustExt_Rauheit_Alt = this.PipeLossObject.GetNullableValue<double>("RoughnessOld").GetValueOrDefault();
			this.NativePipe.HaltungVerlustExt_RauheitRohr = this.PipeLossObject.GetNullableValue<double>("RoughnessPipe").GetValueOrDefault();
			this.NativePipe.HaltungVerlustExt_HausAnschlAnzahl = this.PipeLossObject.GetNullableValue<int>("NumberSewerConn").GetValueOrDefault();
			this.NativePipe.HaltungVerlustExt_VerlBeiwertHausAnschl = this.PipeLossObject.GetNullableValue<double>("LossSewerConn").GetValueOrDefault();
			this.NativePipe.HaltungVerlustExt_VerwendeVBWStroemungsZF = this.PipeLossObject.GetNullableValue<bool>("JunctionStructure").GetValueOrDefault(true);
			this.NativePipe.HaltungVerlustExt_VerlBeiwStroemZusammenfrng = this.PipeLossObject.GetNullableValue<double>("LossJunctionStructure").GetValueOrDefault();
			IFogObject fromManhole = null;
			IFogObject toManhole = null;
			// Picks the upstream and downstream manholes among those associated with the pipe by
			// matching each ID against FromManholeID and ToManholeID; a manhole matching both is
			// assigned to both.
			IFogObject[] associatedObjects = this.PipeObject.GetAssociatedObjects("Manhole").ToArray();
			for (int i = 0; i < associatedObjects.Length; i++)
			{
				IFogObject manhole = associatedObjects[i];
				if (manhole.ID == this.PipeObject.GetValue<string>("FromManholeID"))
				{
					fromManhole = manhole;
				}
				if (manhole.ID == this.PipeObject.GetValue<string>("ToManholeID"))
				{
					toManhole = manhole;
				}
			}
			// Only a manhole that was found gets its native manhole linked to neighbouring pipes;
			// a missing one leaves that side untouched.
			if (fromManhole != null)
			{
				this.UpdateReferences(fromManhole, this.NativePipe.SchachtObenRef);
			}
			if (toManhole != null)
			{
				this.UpdateReferences(toManhole, this.NativePipe.SchachtUntenRef);
			}
			// Validation of the native model is switched off while the geometry is assigned and
			// restored to its prior value afterwards.
			bool doValidation = this.NativePipe.EvdaniaSystem.DoValidation;
			this.NativePipe.EvdaniaSystem.DoValidation = false;
			this.NativePipe.Geometry = DotSpatialPolylineConverter.GetDotSpatialLineStringFromEsriGeometry(this.PipeObject.Geometry);
			this.NativePipe.EvdaniaSystem.DoValidation = doValidation;
		}

		/// <summary>
		/// Converts every other pipe of structure type Pipe attached to the manhole. Where that
		/// pipe's upper or lower manhole matches, it sets that end's reference to the given native
		/// manhole and copies in the pipe's geometry.
		/// </summary>
		private void UpdateReferences(IFogObject manhole, SchachtDO manholeDO)
		{
			foreach (IFogObject obj in (
				from pipe in manhole.GetAssociatedObjects("Pipe")
				where pipe.ID != this.PipeObject.ID
				select pipe).Where<IFogObject>((IFogObject pipe) => {
				HePipeStructureType? nullable = pipe.GetNullableValue<HePipeStructureType>("StructureType");
				HePipeStructureType pipeType = HePipeStructureType.Pipe;
				// A pipe with no StructureType value is excluded, as is any type other than Pipe.
				return nullable.GetValueOrDefault() == pipeType & nullable.HasValue;
			}))
			{
				bool doValidation;
				RohrDO rohrDO = this.m_nativePipeCrossSectionCalculator.ConvertObjectToHeNativePipe(obj, out doValidation);
				// The upper end is matched by the native manhole's Name and the lower end by the
				// project manhole ID.
				if (rohrDO.SchachtOben == manholeDO.Name)
				{
					rohrDO.SchachtObenRef = manholeDO;
				}
				if (rohrDO.SchachtUnten == manhole.ID)
				{
					rohrDO.SchachtUntenRef = manholeDO;
				}
				rohrDO.Geometry = DotSpatialPolylineConverter.GetDotSpatialLineStringFromEsriGeometry(obj.Geometry);
			}
		}

		/// <summary>
		/// Writes all loss fields back without validation, including those the calculation did not
		/// change; Name is not written back.
		/// </summary>
		private void UpdatePipeLossFromNativePipe()
		{
			this.PipeLossObject.SetValueNoValidation("FactorFull", this.NativePipe.HaltungVerlustExt_FaktorVoll);
			this.PipeLossObject.SetValueNoValidation("LengthSinglePipe", this.NativePipe.HaltungVerlustExt_EinzelrohrLaenge);
			this.PipeLossObject.SetValueNoValidation("NumberSinglePipe", this.NativePipe.HaltungVerlustExt_EinzelrohrAnzahl);
			this.PipeLossObject.SetValueNoValidation("LossSinglePipe", this.NativePipe.HaltungVerlustExt_VerlBeiwEinzelrohr);
			this.PipeLossObject.SetValueNoValidation("NumberPipeConn", this.NativePipe.HaltungVerlustExt_RohrverbAnzahl);
			this.PipeLossObject.SetValueNoValidation("DiameterSewerConn", this.NativePipe.HaltungVerlustExt_HausAnschlDurchmesser);
			this.PipeLossObject.SetValueNoValidation("LossPipeConn", this.NativePipe.HaltungVerlustExt_VerlBeiwertRohrverb);
			this.PipeLossObject.SetValueNoValidation("DiameterStreetInlet", this.NativePipe.HaltungVerlustExt_StrassenEinlDurchmesser);
			this.PipeLossObject.SetValueNoValidation("NumberStreetInlet", this.NativePipe.HaltungVerlustExt_StrassenEinlAnzahl);
			this.PipeLossObject.SetValueNoValidation("LossStreetInlet", this.NativePipe.HaltungVerlustExt_VerlBeiWertStrEinlauf);
			this.PipeLossObject.SetValueNoValidation("LossPipe", this.NativePipe.HaltungVerlustExt_VerlBeiwertRohr);
			this.PipeLossObject.SetValueNoValidation("NormalManhole", this.NativePipe.HaltungVerlustExt_Regelschacht);
			this.PipeLossObject.SetValueNoValidation("AngleManhole", this.NativePipe.HaltungVerlustExt_WinkelSchacht);
			this.PipeLossObject.SetValueNoValidation("LossManhole", this.NativePipe.HaltungVerlustExt_VerlBeiwertSchacht);
			this.PipeLossObject.SetValueNoValidation("SumRoughness", this.NativePipe.HaltungVerlustExt_SummeRaubeiwert);
			this.PipeLossObject.SetValueNoValidation("RoughnessOld", this.NativePipe.HaltungVerlustExt_Rauheit_Alt);
			this.PipeLossObject.SetValueNoValidation("RoughnessPipe", this.NativePipe.HaltungVerlustExt_RauheitRohr);
			this.PipeLossObject.SetValueNoValidation("NumberSewerConn", this.NativePipe.HaltungVerlustExt_HausAnschlAnzahl);
			this.PipeLossObject.SetValueNoValidation("LossSewerConn", this.NativePipe.HaltungVerlustExt_VerlBeiwertHausAnschl);
			this.PipeLossObject.SetValueNoValidation("JunctionStructure", this.NativePipe.HaltungVerlustExt_VerwendeVBWStroemungsZF);
			this.PipeLossObject.SetValueNoValidation("LossJunctionStructure", this.NativePipe.HaltungVerlustExt_VerlBeiwStroemZusammenfrng);
		}

		/// <summary>
		/// Each Compute method follows the same order: rebuild the native pipe, run one
		/// calculation, copy the results back; without the rebuild the calculation would work on
		/// stale or empty data.
		/// </summary>
		public void ComputeNumberSinglePipe()
		{
			if (this.PipeLossObject == null)
			{
				return;
			}
			this.UpdateNativePipe();
			this.NativePipe.CalcAnzEinzelrohre();
			this.UpdatePipeLossFromNativePipe();
		}

		public void ComputeNumberPipeConnections()
		{
			if (this.PipeLossObject == null)
			{
				return;
			}
			this.UpdateNativePipe();
			this.NativePipe.CalcAnzRohrVerbindungen();
			this.UpdatePipeLossFromNativePipe();
		}

		public void ComputeNumberSewerConnection()
		{
			if (this.PipeLossObject == null)
			{
				return;
			}
			this.UpdateNativePipe();
			// The sewer connection rate per 100 comes from the project pipe loss settings.
			this.NativePipe.CalcAnzHausAnschl(this.SettingsManager.PipeLossSettings.SewerConnectionsPer100);
			this.UpdatePipeLossFromNativePipe();
		}

		public void ComputeNumberStreetInlets()
		{
			if (this.PipeLossObject == null)
			{
				return;
			}
			this.UpdateNativePipe();
			this.NativePipe.CalcAnzStrassenAnschl(this.SettingsManager.PipeLossSettings.StreetInletsPer100);
			this.UpdatePipeLossFromNativePipe();
		}

		public void ComputeAngleManhole()
		{
			if (this.PipeLossObject == null)
			{
				return;
			}
			this.UpdateNativePipe();
			this.NativePipe.CalcWinkel();
			this.UpdatePipeLossFromNativePipe();
		}

		public void ComputeLossCoefficient()
		{
			if (this.PipeLossObject == null)
			{
				return;
			}
			this.UpdateNativePipe();
			this.NativePipe.CalcAllVerlustbeiwerte();
			this.UpdatePipeLossFromNativePipe();
		}

		public void ComputeRoughnessValue()
		{
			if (this.PipeLossObject == null)
			{
				return;
			}
			this.UpdateNativePipe();
			this.NativePipe.CalcBetrieblichRauheit();
			this.UpdatePipeLossFromNativePipe();
		}

		public void CalculateRoughnessValuePriorToSet()
		{
			if (this.PipeLossObject == null)
			{
				return;
			}
			this.UpdateNativePipe();
			ExtranSimulationManager extranSimulationManager = new ExtranSimulationManager();
			// Set before the first CheckRohr call, so it is in place for every check in the loop.
			this.NativePipe.Rauigkeitsansatz = true;
			extranSimulationManager.CheckRohr(this.NativePipe);
			// -100 makes the loop run at least once unless the first velocity rounds to -100; for
			// example, velocity 1.5 gives a difference of -101.5.
			double previousVelocity = -100;
			// A missing full-flow velocity is read as zero.
			double velocity = (!this.NativePipe.GeschwindigkeitVollfuellung.HasValue ? 0 : (double)this.NativePipe.GeschwindigkeitVollfuellung.Value);
			int iteration = 0;
			// Repeats until two successive velocities agree to two decimals; for example, 1.234
			// and 1.231 round to a difference of 0.00. The iteration check stops the loop after at
			// most four passes.
			while (Math.Round(previousVelocity - velocity, 2) != 0)
			{
				if (iteration > 3)
				{
					break;
				}
				previousVelocity = velocity;
				this.NativePipe.CalcVerlustbeiwRohrwand();
				this.NativePipe.CalcBetrieblichRauheit();
				// Feeds the newly summed roughness back as the displayed roughness before
				// CheckRohr recomputes the velocity.
				this.NativePipe.RauhigkeitAnzeige = this.NativePipe.HaltungVerlustExt_SummeRaubeiwert;
				extranSimulationManager.CheckRohr(this.NativePipe);
				velocity = (!this.NativePipe.GeschwindigkeitVollfuellung.HasValue ? 0 : (double)this.NativePipe.GeschwindigkeitVollfuellung.Value);
				iteration++;
			}
			// Results are written back even if the velocity has not settled within the pass limit.
			this.UpdatePipeLossFromNativePipe();
		}
	}
}
