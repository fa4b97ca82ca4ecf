using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Objects.GroupEditing
{
  public class FogGroupEditedObject : IFogGroupEditedObject
  {
    public FogGroupEditedObject(IRowBuffer rowBuffer, IFogElement element)
    {
      // -1 marks an object with no stored row; Created relies on this value, so a buffer without
      // an OID stays "created".
      OID = -1;
      Values = new Dictionary<int, object>();
      Parameters = new FogGroupEditedObjectParameters();
      StoredValues = new Dictionary<int, object>();
      if (rowBuffer is IRow row && row.HasOID)
      {
        OID = row.OID;
      }
      Element = element;
      ExistStoredValues = true;
      // ExistGeometry is fixed to false here and is get-only, so the shape branches in SetValuesTo
      // and ResetValuesFrom never run for this class.
      ExistGeometry = false;
      // Must run after Element and the flags are set, because it reads Element.Fields and
      // ExistStoredValues and fills both Values and StoredValues.
      ResetValuesFrom(rowBuffer);
    }

    /// <summary>
    /// Описатель элемента структуры, к которому относится объект
    /// </summary>
    public IFogElement Element { get; }

    /// <summary>
    /// Objectid строки атрибутивной таблицы для данного объекта
    /// </summary>
    public int OID { get; set; }

    /// <summary>
    /// Новый объект, созданный пользователем
    /// </summary>
    public bool Created => OID == -1;

    /// <summary>
    /// Объект изменен
    /// </summary>
    public virtual bool Changed => ChangedFields.Count > 0;

    /// <summary>
    /// Был ли объект изменен с момента последней записи (сравниваются только атрибуты и геометрия)
    /// </summary>
    public bool ChangedAfterLastSaving { get; private set; }

    /// <summary>
    /// Объект будет удален
    /// </summary>
    public bool Deleted { get; set; }

    /// <summary>
    /// В наличии описатель геометрии
    /// </summary>
    public bool ExistGeometry { get; }

    /// <summary>
    /// Текущая геометрия объекта
    /// </summary>
    public IGeometry Geometry { get; set; }

    /// <summary>
    /// Копия текущей геометрии
    /// </summary>
    public IGeometry GeometryCopy => GeometryUtils.CreateCopy(Geometry);

    /// <summary>
    /// Ранее записанная геометрии объекта
    /// </summary>
    public IGeometry StoredGeometry { get; set; }

    /// <summary>
    /// Текущие значения атрибутов. Ключ - ESRI Index
    /// </summary>
    public IDictionary<int, object> Values { get; set; }

    /// <summary>
    /// Получить nullable-значение атрибута
    /// </summary>
    public T? GetNullableValue<T>(string internalFieldName) where T : struct
    {
      // Throws KeyNotFoundException if the field's ESRI index was not loaded into Values.
      var value = Values[Element.Fields.FindESRIIndex(internalFieldName)];
      return FogValuesConverter.ToNullableType<T>(value);
    }

    /// <summary>
    /// Получить значение атрибута
    /// </summary>
    public T GetValue<T>(string internalFieldName) where T : class
    {
      var value = Values[Element.Fields.FindESRIIndex(internalFieldName)];
      return FogValuesConverter.ToType(value, default(T));
    }

    /// <summary>
    /// Установить значение атрибута
    /// </summary>
    public void SetValue(string internalFieldName, object value)
    {
      var esriIndex = Element.Fields.FindESRIIndex(internalFieldName);
      Values[esriIndex] = value;
    }

    /// <summary>
    /// Текущее значение атрибута по ESRI Index
    /// </summary>
    public object this[int esriIndex]
    {
      get { return Values[esriIndex]; }
      set { Values[esriIndex] = value; }
    }

    /// <summary>
    /// Нужно ли сохранять сведения об исходных данных
    /// </summary>
    public bool ExistStoredValues { get; }

    /// <summary>
    /// Записанные в БД значения атрибутов до внесения текущих изменений. Ключ - ESRI Index
    /// </summary>
    public IDictionary<int, object> StoredValues { get; set; }

    /// <summary>
    /// Получить список изменненных в данный момент полей без учета удаления/добавления объекта 
    /// </summary>
    public ICollection<int> ChangedFields
    {
      get
      {
        // With stored values, a field counts as changed when its current value differs from the
        // stored one or has no stored entry at all.
        if (ExistStoredValues)
        {
          var changedFields = new HashSet<int>();
          foreach (var item in Values)
          {
            if (StoredValues.TryGetValue(item.Key, out var changedValue))
            {
              // значение было в наборе обновления
              if (!CommonUtils.AreObjectsEqual(item.Value, changedValue))
              {
                changedFields.Add(item.Key);
              }
            }
            else
            {
              // значения не было в наборе изменений
              changedFields.Add(item.Key);
            }
          }
          return changedFields;
        }
        // Without stored values nothing can be compared, so every loaded field is reported as
        // changed.
        return new HashSet<int>(Values.Keys);
      }
    }

    /// <summary>
    /// Проверяет, изменилось ли значение атрибута (без учета удаления/добавления объекта).
    /// Возвращается истина, если значения не сохраняются или в записанном наборе отсутствует указанное поле
    /// </summary>
    public bool IsChanged(string internalFieldName)
    {
      // Without stored values the change cannot be ruled out, so the answer is always true.
      if (!ExistStoredValues)
      {
        return true;
      }
      var esriIndex = Element.Fields.FindESRIIndex(internalFieldName);
      // сейчас у объекта нет такого поля
      if (!Values.TryGetValue(esriIndex, out var value))
      {
        return false;
      }

      // раньше значения не записывались
      if (!StoredValues.TryGetValue(esriIndex, out var storedValue))
      {
        return true;
      }
      // проверка изменения значения
      return !CommonUtils.AreObjectsEqual(value, storedValue);
    }

    /// <summary>
    /// Проверка на изменение одного или нескольких полей по их внутренним именам
    /// </summary>
    /// <param name="internalFieldNames">Внутренние имена полей для проверки изменения значения</param>
    public bool IsChangedAny(params string[] internalFieldNames)
    {
      // Stops at the first changed field; an empty list gives false.
      return internalFieldNames.Any(IsChanged);
    }

    /// <summary>
    /// Текущие значения параметров
    /// </summary>
    public IFogGroupEditedObjectParameters Parameters { get; set; }

    /// <summary>
    /// Внесение текущих атрибутов и геометрии в указанный набор для записи в БД
    /// </summary>
    public void SetValuesTo(IRowBuffer rowBuffer)
    {
      // Captured before StoredValues is replaced below, after which Changed would read false.
      ChangedAfterLastSaving = Changed;
      // процесс внесения изменений
      foreach (var field in Element.Fields)
      {
        Element.SetRowValue(rowBuffer, field.InternalName, Values[field.ESRIIndex]);
      }

      if (ExistGeometry)
      {
        ((IFeatureBuffer)rowBuffer).Shape = GeometryCopy;
      }

      // записать изменения как сохраненные
      if (ExistStoredValues)
      {
        // A new dictionary, so later SetValue calls do not alter the saved snapshot; the values
        // themselves are shared.
        StoredValues = new Dictionary<int, object>(Values);
        if (ExistGeometry)
        {
          StoredGeometry = GeometryUtils.CreateCopy(Geometry);
        }
      }
    }

    /// <summary>
    /// Сброс значений атрибутов и геометрии по записи в БД
    /// </summary>
    public void ResetValuesFrom(IRowBuffer rowBuffer)
    {
      // Cleared first so fields left over from an earlier buffer do not stay in Values.
      Values.Clear();
      foreach (var field in Element.Fields)
      {
        Values[field.ESRIIndex] = Element.GetRowValue(rowBuffer, field.InternalName);
      }
      if (ExistGeometry)
      {
        Geometry = GeometryUtils.CreateCopy(((IFeatureBuffer)rowBuffer).Shape);
      }
      if (ExistStoredValues)
      {
        // After a reset the object counts as unchanged: for example, 5 loaded fields give 0 in
        // ChangedFields.
        StoredValues = new Dictionary<int, object>(Values);
        if (ExistGeometry)
        {
          StoredGeometry = GeometryUtils.CreateCopy(Geometry);
        }
      }
    }
  }
}
