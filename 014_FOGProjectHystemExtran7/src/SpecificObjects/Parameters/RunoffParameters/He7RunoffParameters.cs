/*
 * Exposes one runoff parameter record as typed properties over the single IFogRow passed to the
 * constructor and kept by the base He7Parameter. Each getter reads a named column from that row;
 * numeric, boolean and enum columns use nullable types, so a property can carry no value. Each
 * setter passes the column name, the new value and a lambda that re-reads the current property
 * value to the base SetRowValue. The record's identifier is its Name column, so ID and AssignId
 * both go through the Name property rather than a separate field.
 */
using System;
using System.Diagnostics;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters
{
   /// <summary>
   /// Implementation of IHe7RunoffParameters interface
   /// </summary>
   internal sealed class He7RunoffParameters : He7Parameter, 
                                               IHe7RunoffParameters
   {
      /// <summary>
      /// The row goes to the base class and is the only storage, since this class declares no
      /// fields of its own.
      /// </summary>
      public He7RunoffParameters(IFogRow row)
         : base(row)
      {}
      
      /// <summary>
      /// ID has no storage of its own: reading it reads the Name column, so a rename through Name
      /// also changes ID.
      /// </summary>
      public override String ID
      {
         get
         {
            return Name;
         }
      }
      
      /// <summary>
      /// This goes through the Name setter, so assigning an id takes the same SetRowValue path as
      /// any other edit to Name.
      /// </summary>
      public override void AssignId(String newId)
      {
         Name = newId;
      }
      
      #region IHe7RunoffParameters implementation
      
      /// <summary>
      /// The string literals are column names in the row and must match the table exactly; the
      /// property name is never used to find the column.
      /// </summary>
      public String Name
      {
         [DebuggerStepThrough]
         get
         {
            return Row.GetRowValue<String>("Name");
         }
         [DebuggerStepThrough]
         set
         {
            // The third argument re-reads this same property through its getter, so it must name
            // the property whose column is being written; pointing it at another property would
            // pair a wrong current value with this column.
            SetRowValue<String>("Name", value, () => Name);
         }
      }
      
      public String Comment
      {
         [DebuggerStepThrough]
         get
         {
            // The comment is stored in the Remark column, not in a column named Comment.
            return Row.GetRowValue<String>("Remark");
         }
         [DebuggerStepThrough]
         set
         {
            SetRowValue<String>("Remark", value, () => Comment);
         }
      }
      
      public He7AreaType? AreaType
      {
         [DebuggerStepThrough]
         get
         {
            // The area type is read as a nullable enum from the column named Type.
            return Row.GetNullableRowValue<He7AreaType>("Type");
         }
         [DebuggerStepThrough]
         set
         {
            SetRowValue<He7AreaType?>("Type", value, () => AreaType);
         }
      }
      
      public Double? WettingLosses
      {
         [DebuggerStepThrough]
         get
         {
            return Row.GetNullableRowValue<Double>("WettingLosses");
         }
         [DebuggerStepThrough]
         set
         {
            SetRowValue<Double?>("WettingLosses", value, () => WettingLosses);
         }
      }
      
      public Double? DepressionLosses
      {
         [DebuggerStepThrough]
         get
         {
            return Row.GetNullableRowValue<Double>("DepressionLosses");
         }
         [DebuggerStepThrough]
         set
         {
            SetRowValue<Double?>("DepressionLosses", value, () => DepressionLosses);
         }
      }
      
      public Double? RunoffCoefficientStart
      {
         [DebuggerStepThrough]
         get
         {
            return Row.GetNullableRowValue<Double>("RunoffCoefficientStart");
         }
         [DebuggerStepThrough]
         set
         {
            SetRowValue<Double?>("RunoffCoefficientStart", value, () => RunoffCoefficientStart);
         }
      }
      
      public Double? RunoffCoefficientEnd
      {
         [DebuggerStepThrough]
         get
         {
            return Row.GetNullableRowValue<Double>("RunoffCoefficientEnd");
         }
         [DebuggerStepThrough]
         set
         {
            SetRowValue<Double?>("RunoffCoefficientEnd", value, () => RunoffCoefficientEnd);
         }
      }
	   
      public Double? WettingStorageStart
      {
         [DebuggerStepThrough]
         get
         {
            return Row.GetNullableRowValue<Double>("WettingStorageStart");
         }
         [DebuggerStepThrough]
         set
         {
            SetRowValue<Double?>("WettingStorageStart", value, () => WettingStorageStart);
         }
      }
      
      public Double? DepressionStorageStart
      {
         [DebuggerStepThrough]
         get
         {
            return Row.GetNullableRowValue<Double>("DepressionStorageStart");
         }
         [DebuggerStepThrough]
         set
         {
            SetRowValue<Double?>("DepressionStorageStart", value, () => DepressionStorageStart);
         }
      }
      
      public String SoilType
      {
         [DebuggerStepThrough]
         get
         {
            return Row.GetRowValue<String>("SoilType");
         }
         [DebuggerStepThrough]
         set
         {
            SetRowValue<String>("SoilType", value, () => SoilType);
         }
      }
      
      public Boolean? InterceptionUsage
      {
         [DebuggerStepThrough]
         get
         {
            return Row.GetNullableRowValue<Boolean>("InterceptionUsage");
         }
         [DebuggerStepThrough]
         set
         {
            // The type argument is inferred from value as Boolean?, the same as the explicit form
            // used by the other nullable setters.
            SetRowValue("InterceptionUsage", value, () => InterceptionUsage);
         }
      }
      
      public Boolean? StorageCoefficientConstant1
      {
         [DebuggerStepThrough]
         get
         {
            // The property name ends in 1 but the column name does not; the same split holds for
            // CharacteristicRainIntensity1 and the two storage-coefficient factor properties
            // below.
            return Row.GetNullableRowValue<Boolean>("StorageCoefficientConstant");
         }
         [DebuggerStepThrough]
         set
         {
            SetRowValue("StorageCoefficientConstant", value, () => StorageCoefficientConstant1);
         }
      }
      
      public Double? CharacteristicRainIntensity1
      {
         [DebuggerStepThrough]
         get
         {
            // The column CharacteristicRainfall backs the property named
            // CharacteristicRainIntensity1.
            return Row.GetNullableRowValue<Double>("CharacteristicRainfall");
         }
         [DebuggerStepThrough]
         set
         {
            SetRowValue<Double?>("CharacteristicRainfall", value, () => CharacteristicRainIntensity1);
         }
      }
      
      public Double? FactorStorageCoefficientMin1
      {
         [DebuggerStepThrough]
         get
         {
            return Row.GetNullableRowValue<Double>("StorageCoefficientMin");
         }
         [DebuggerStepThrough]
         set
         {
            SetRowValue<Double?>("StorageCoefficientMin", value, () => FactorStorageCoefficientMin1);
         }
      }
      
      public Double? FactorStorageCoefficientMax1
      {
         [DebuggerStepThrough]
         get
         {
            return Row.GetNullableRowValue<Double>("StorageCoefficientMax");
         }
         [DebuggerStepThrough]
         set
         {
            SetRowValue<Double?>("StorageCoefficientMax", value, () => FactorStorageCoefficientMax1);
         }
      }
      
      public Double? DesignRainYieldFactor
      {
         [DebuggerStepThrough]
         get
         {
            return Row.GetNullableRowValue<Double>("DesignRainYieldFactor");
         }
         [DebuggerStepThrough]
         set
         {
            SetRowValue<Double?>("DesignRainYieldFactor", value, () => DesignRainYieldFactor);
         }
      }

      #endregion 
   }
}
