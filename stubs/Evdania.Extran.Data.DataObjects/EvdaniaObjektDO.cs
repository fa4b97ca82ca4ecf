// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class EvdaniaObjektDO).
using System.Collections.Generic;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Base of every object of the simulation model: its comment and the model it belongs to.</summary>
    public class EvdaniaObjektDO : BusinessEntity, IBusinessEntity
    {
        private readonly HashSet<int> _errors = new HashSet<int>();

        public string Kommentar { get; set; }

        /// <summary>The model the object belongs to; set when the object joins it.</summary>
        public EvdaniaSystem EvdaniaSystem { get; set; }

        /// <summary>The hash codes of the validation rules the object currently breaks.</summary>
        public ICollection<int> Errors
        {
            get { return _errors; }
        }

        /// <summary>The display text of a resource key; the stand-in has no translations and gives the key back.</summary>
        public static string GetResourceString(string key)
        {
            return key;
        }

        public virtual string GetClassName()
        {
            return GetType().Name;
        }

        public virtual string GetDisplayName(string language = null)
        {
            return GetResourceString(GetClassName() + "_ClassName");
        }

        /// <summary>Gives the values their defaults; the classes of the model start with their defaults already.</summary>
        public virtual void SetDefaultValues()
        {
        }

        public void ClearError(int ruleHashCode)
        {
            _errors.Remove(ruleHashCode);
        }

        /// <summary>Checks the object's own rules: a model object needs a name.</summary>
        public virtual void Validate()
        {
            if (string.IsNullOrEmpty(Name))
            {
                _errors.Add(ValidationRule.NameRule.HashCodeRule);
            }
            else
            {
                _errors.Remove(ValidationRule.NameRule.HashCodeRule);
            }
        }

        /// <summary>A copy of the object's values for the given model (which it is not yet added to).</summary>
        public EvdaniaObjektDO Clone(EvdaniaSystem system)
        {
            EvdaniaObjektDO copy = (EvdaniaObjektDO)MemberwiseClone();
            copy.EvdaniaSystem = system;
            return copy;
        }
    }

    /// <summary>A validation rule of the model objects, known by its hash code.</summary>
    public class ValidationRule
    {
        internal static readonly ValidationRule NameRule = new ValidationRule("Name");

        public ValidationRule(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public int HashCodeRule
        {
            get { return Name.GetHashCode(); }
        }
    }
}
