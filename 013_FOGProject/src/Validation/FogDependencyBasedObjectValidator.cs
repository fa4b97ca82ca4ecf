using FOG.Common;
using FOG.Interfaces;
using System.Collections.Generic;

namespace FOG.Project.Validation
{
    public abstract class FogDependencyBasedObjectValidator : FogObjectValidator
    {
        protected FogDependencyBasedObjectValidator(IFogProject project) : base(project)
        {
        }

        protected abstract IList<string> GetDependencies(IFogObject fogObject, string propertyName);

        protected IFOGValuesDictionary CollectAdditionalObjectsForValidation(IFogObject fogObject, string propertyName, object value)
        {
            return CollectAdditionalObjectsForValidation(fogObject, propertyName, value, null);
        }

        /// <summary>
        /// Builds the values a validator sees: the new value under propertyName plus the stored
        /// values of its dependencies. A passed dictionary is filled in place and returned. Names
        /// already present, including propertyName, are not reloaded, so the new value is never
        /// overwritten by the stored one.
        /// </summary>
        protected virtual IFOGValuesDictionary CollectAdditionalObjectsForValidation(IFogObject fogObject, string propertyName, object value, IFOGValuesDictionary baseAdditionalValues)
        {
            IFOGValuesDictionary additionalValues = baseAdditionalValues ?? new FOGValuesDictionary();
            additionalValues[propertyName] = value;

            //  value depending on other values must be loaded for validation
            IList<string> dependencies = GetDependencies(fogObject, propertyName);
            if (dependencies != null)
            {
                foreach (var name in dependencies)
                {
                    //  avoid values which was previously loaded
                    if (!additionalValues.ContainsKey(name))
                    {
                        //  string has to be parsed to be able to set the value. FogObject has no method for this.
                        if (name.Contains("."))
                        {
                            // A dotted name such as "A.B.c" follows associations A, then B, and
                            // collects c from every object reached. The result is stored as a
                            // list.
                            string[] nameParts = name.Split(".".ToCharArray());
                            List<object> name1 = GetAssociatedValues(fogObject, nameParts, 0);
                            additionalValues[name] = name1;
                            continue;
                        }
                        additionalValues[name] = fogObject.GetValue(name);
                    }
                }
                return additionalValues;
            }
            return additionalValues;
        }

        /// <summary>
        /// Recursion depth equals the number of parts. An empty part at the current position, or a
        /// start index past the end, yields an empty list. Objects with no associations contribute
        /// nothing.
        /// </summary>
        protected List<object> GetAssociatedValues(IFogObject fogObject, string[] complexNameParts, int indexToStart)
        {
            List<object> returnedValues = new List<object>();
            if (complexNameParts.Length > indexToStart && complexNameParts[indexToStart] != string.Empty)
            {
                //  only the last element of the array will always intentionally contain name of requested parameter,
                //  so that is the only element, that need to succeed with GetValue()
                if (indexToStart == complexNameParts.Length - 1)
                {
                    returnedValues.Add(fogObject.GetValue(complexNameParts[indexToStart]));
                }
                else
                {
                    foreach (IFogObject associatedCurrentLevelObject in fogObject.GetAssociatedObjects(complexNameParts[indexToStart]))
                    {
                        returnedValues.AddRange(GetAssociatedValues(associatedCurrentLevelObject, complexNameParts, indexToStart + 1));
                    }
                }
            }
            return returnedValues;
        }
    }
}
