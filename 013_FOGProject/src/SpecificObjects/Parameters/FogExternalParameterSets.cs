using FOG.Interfaces;

namespace FOG.Project.SpecificObjects.Parameters
{
	/// <summary>
	/// A set of parameters defined outside of the FOG.PROJEKT extension.
	/// </summary>
	public class FogExternalParameterSets : FogParameterSets
	{
		/// <summary>
		/// Initializes the parameters using the specified Structure.
		/// </summary>
		/// <param name="structure">The <see cref="FOG.Interfaces.IFogStructure"/>.</param>
		public override void Initialize(IFogStructure structure)
		{
			// The structure is stored first, so sets added later can still be initialised from it.
			Structure = structure;
			// Passes the structure on to every set that has already been added.
			foreach (var parameterSet in this)
				parameterSet.Initialize(structure);
		}

		/// <summary>
		/// Uses the specified <paramref name="parameterSet"/> for this structure.
		/// </summary>
		/// <param name="parameterSet">The <see cref="FOG.Interfaces.IFogParameterSet"/> that should be used.</param>
		public void AddParameterSet(IFogParameterSet parameterSet)
		{
			// Goes through the base Add, so an external set joins the same collection as the
			// built-in ones.
			base.Add(parameterSet);
		}
	}
}
