/*
 * A pipe result address extended with a coordinate along the pipe.
 */
namespace FOG.Interfaces
{
	#region Using
	#endregion

public interface IFOGPipeResultMultiAddress : IFOGPipeResultAddress
{
	double CoordinateAlongPipe { get; set; }
}
}
