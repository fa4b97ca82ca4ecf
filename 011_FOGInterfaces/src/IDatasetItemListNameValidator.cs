/*
 * Checks names for new and renamed items; T is contravariant, so a validator for a base type also
 * serves derived types.
 */
namespace FOG.Interfaces {
	public interface IDatasetItemListNameValidator<in T> {
		void ValidateNewName(string newItemName);

		void ValidateRenaming(T item, string newItemName);
	}
}
