/*
 * A manhole to create that refers to an existing feature by its OID and ID.
 */
namespace FOG.Interfaces
{
	#region Using
	#endregion

public interface IExistingManholeReference : IManholeToCreate
{
	int FeatureOid { get; set; }
	string FeatureId { get; set; }
}
}
