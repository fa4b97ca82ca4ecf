/*
 * Wraps one stored row as a sewage treatment entry for a pollutant at a manhole. Each property
 * reads its own row field and writes it back through SetRowValue, passing a selector for the same
 * property. The Name field doubles as the identifier, so ID and AssignId both go through Name.
 * Reset links the entry to a given pollutant and returns the type and expression to their empty
 * state.
 */
using System;
using System.Diagnostics;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.ManholeSewageTreatment
{
	/// <summary>
	/// Пользовательская характеристика очистки стоков в РК для загрязнения.
	/// </summary>
	internal class He7ManholeSewageTreatment : He7Parameter, IHe7ManholeSewageTreatment
	{
		/// <inheritdoc cref="He7Parameter(IFogRow)" />
		public He7ManholeSewageTreatment(IFogRow row)
			: base(row)
		{
		}

		/// <inheritdoc />
		public override string ID
		{
			[DebuggerStepThrough]
			get => Name;
		}

		/// <inheritdoc />
		public override void AssignId(string newId)
		{
			// Writing Name is enough to rename, because the ID getter reads Name back.
			Name = newId;
		}

		/// <inheritdoc />
		public void Reset(IHe7Pollutant pollutant)
		{
			if (pollutant == null)
			{
				throw new ArgumentNullException("pollutant");
			}

			// Only the pollutant link keeps a value. Type None with an empty expression marks the
			// entry as having no treatment, and the dataset deletes such rows after each save.
			PollutantName = pollutant.Name;
			Type = EHe7SewageTreatmentType.None;
			Expression = string.Empty;
		}

		/// <inheritdoc />
		public string Name
		{
			[DebuggerStepThrough]
			get => Row.GetRowValue<string>("Name");
			[DebuggerStepThrough]
			set => SetRowValue("Name", value, () => Name);
		}

		/// <inheritdoc />
		public string PollutantName
		{
			[DebuggerStepThrough]
			get => Row.GetRowValue<string>("PollutantId");
			[DebuggerStepThrough]
			set => SetRowValue("PollutantId", value, () => PollutantName);
		}

		/// <inheritdoc />
		public string ManholeId
		{
			[DebuggerStepThrough]
			get => Row.GetRowValue<string>("ManholeId");
			[DebuggerStepThrough]
			set => SetRowValue("ManholeId", value, () => ManholeId);
		}

		/// <inheritdoc />
		public string Expression
		{
			[DebuggerStepThrough]
			get => Row.GetRowValue<string>("Expression");
			[DebuggerStepThrough]
			set => SetRowValue("Expression", value, () => Expression);
		}

		/// <inheritdoc />
		public EHe7SewageTreatmentType Type
		{
			// A null Type field reads as None, so a row whose type was never written counts as
			// untreated.
			[DebuggerStepThrough]
			get => Row.GetNullableRowValue<EHe7SewageTreatmentType>("Type") ?? EHe7SewageTreatmentType.None;
			[DebuggerStepThrough]
			set => SetRowValue("Type", value, () => Type);
		}
	}
}
