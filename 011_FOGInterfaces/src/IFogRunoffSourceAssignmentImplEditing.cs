/*
 * Write-only setters for an assignment's source ID, source element name and inlet ID.
 */
namespace FOG.Interfaces
{
	public interface IFogRunoffSourceAssignmentImplEditing
	{
		string SourceId { set; }
		string SourceElementName { set; }
		string InletId { set; }
	}
}
