/*
 * Copying contract where Assign takes another instance as its source and Clone returns a new one.
 */
namespace FOG.Interfaces
{
	public interface IFogClone
	{
		void Assign( IFogClone originalObject );

		IFogClone Clone();
	}
}
