/*
 * Holds a row's data representation mode; IProfileTableRow inherits it.
 */
namespace FOG.Interfaces
{
    public interface IProfileTableRowSettings
    {
        RowDataRepresentationMode DataRepresentation { get; set; }
    }
}
