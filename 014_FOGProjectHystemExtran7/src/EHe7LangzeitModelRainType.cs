/*
 * Three Langzeit model-rain kinds as short codes 0 to 2.
 */
namespace FOG.Project.HystemExtran7
{
    internal enum EHe7LangzeitModelRainType : short
    {
        Uniform = 0,
        Irregular = 1,
        HystemForerun = 2
    }
}
