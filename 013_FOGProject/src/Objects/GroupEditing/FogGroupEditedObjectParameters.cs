using FOG.Interfaces;

namespace FOG.Project.Objects.GroupEditing
{
  /// <summary>
  /// Plain flags that the factory sets once; they hold no logic.
  /// </summary>
  public class FogGroupEditedObjectParameters : IFogGroupEditedObjectParameters
  {
    /// <summary>
    /// Объект получен при выборе элементов на карте
    /// </summary>
    public bool IsFromSelection { get; set; }

    /// <summary>
    /// Признак, что объект был использован в процессе выполнения расчетов
    /// </summary>
    public bool IsUsed { get; set; }
  }
}
