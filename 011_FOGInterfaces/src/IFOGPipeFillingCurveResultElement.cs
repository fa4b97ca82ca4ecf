/*
 * Flag for whether this pipe result element fills the pipe.
 */
namespace FOG.Interfaces
{
public interface IFOGPipeFillingCurveResultElement
{
	bool FillPipe
	{
		get;
		set;
	}
}
}
