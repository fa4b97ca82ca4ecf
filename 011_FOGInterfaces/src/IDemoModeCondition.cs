/*
 * A condition check that reports how demo mode is used, as a DemoModeUsage value.
 */
namespace FOG.Interfaces
{
public interface IDemoModeCondition
{
  DemoModeUsage Check();
}
}
