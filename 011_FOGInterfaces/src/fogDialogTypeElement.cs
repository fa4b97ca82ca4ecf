/*
 * Dialog element kinds numbered implicitly, from Unknown at zero to Table at five.
 */
namespace FOG.Interfaces
{
    public enum fogDialogTypeElement
	{
		fogDialogTypeElementUnknown,
		fogDialogTypeElementField,
		fogDialogTypeElementColumn,
		fogDialogTypeElementCategory,
		fogDialogTypeElementSubCategory,
        fogDialogTypeElementTable
	}
}
