/*
 * Holds one group-editing descriptor for each structure element that allows group editing, keyed
 * by the element's internal name regardless of case. Initialize builds the set, so
 * EditedObjectFactory must be assigned first. GetObjectGroup looks descriptors up by name. Save
 * writes every group inside a single workspace edit operation and calls the element group's
 * OnSaving and OnSaved hooks around each group's own save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Objects.GroupEditing
{
  /// <summary>
  /// Контекст редактирования группы объектов
  /// </summary>
  public sealed class FogGroupEditingContext : IFogGroupEditingContext
  {
    private readonly IFogStructure m_structure;
    private readonly Dictionary<string, IFogElementGroupEditing> m_groupDescriptions = new Dictionary<string, IFogElementGroupEditing>(StringComparer.InvariantCultureIgnoreCase);

    public FogGroupEditingContext(IFogStructure structure)
    {
      m_structure = structure;
    }

    /// <summary>
    /// Фабрика и конструктор редактируемых объектов
    /// </summary>
    public IFogGroupEditedObjectFactory EditedObjectFactory { get; set; }

    /// <summary>
    /// Call this once, after EditedObjectFactory is set, because each descriptor takes the factory
    /// value current at this moment. A second call, or two elements whose names differ only in
    /// case, makes Add throw.
    /// </summary>
    public void Initialize()
    {
      foreach (var element in m_structure.Elements)
      {
        if (element.IsAllowGroupEditing)
        {
          m_groupDescriptions.Add(element.InternalName, new FogElementGroupEditing(element) { EditedObjectFactory = EditedObjectFactory });
        }
      }
    }

    /// <summary>
    /// Получить описатель группы для редактирования указанного типа объектов
    /// </summary>
    public IFogElementGroupEditing GetObjectGroup(string groupName)
    {
      // Returns null for a null or empty name and for a name with no descriptor, such as the name
      // of an element that disallows group editing.
      IFogElementGroupEditing objectGroupEditingDescription = null;
      if (!string.IsNullOrEmpty(groupName))
      {
        m_groupDescriptions.TryGetValue(groupName, out objectGroupEditingDescription);
      }
      return objectGroupEditingDescription;
    }

    /// <summary>
    /// Сохранить внесенные изменения
    /// </summary>
    public void Save()
    {
      // Any exception from a group's save or its hooks aborts the whole operation and is rethrown,
      // so StopEditing with the operation caption runs only when every group has saved.
      var operation = FogWorkspaceEditingOperation.Create(m_structure.Workspace);
      operation.StartEditing();
      try
      {
        DoSave();
        operation.StopEditing(Resources.GROUP_EDITING_OPERATION);
      }
      catch (Exception)
      {
        operation.AbortEditing();
        throw;
      }
    }

    private void DoSave()
    {
      foreach (var objectGroupEditingDescription in m_groupDescriptions.Values)
      {
        DoSave(objectGroupEditingDescription);
      }
    }

    private void DoSave(IFogElementGroupEditing objectGroupEditingDescription)
    {
      // The hooks run in this order: OnSaving before the group writes, and OnSaved only if the
      // group's Save returned without throwing.
      OnGroupSaving(objectGroupEditingDescription);
      objectGroupEditingDescription.Save();
      OnGroupSaved(objectGroupEditingDescription);
    }

    private void OnGroupSaved(IFogElementGroupEditing groupDescription)
    {
      if (groupDescription == null)
      {
        throw new ArgumentNullException(nameof(groupDescription));
      }
      groupDescription.Element.FogObjectGroup.GroupEditing.OnSaved(groupDescription);
    }

    private void OnGroupSaving(IFogElementGroupEditing groupDescription)
    {
      if (groupDescription == null)
      {
        throw new ArgumentNullException(nameof(groupDescription));
      }
      groupDescription.Element.FogObjectGroup.GroupEditing.OnSaving(groupDescription);
    }

    public IEnumerator<IFogElementGroupEditing> GetEnumerator()
    {
      return m_groupDescriptions.Values.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }
}
