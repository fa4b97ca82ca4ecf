/*
 * Builds SQL-style where-clause text and comma-separated field lists for a table or layer element,
 * as plain strings. Most conditions come in pairs: one overload takes a real field name, validates
 * it and formats the text, and the other takes an element plus a program field name, resolves it
 * through element.Fields.FindESRIName and delegates to the first. String literals are wrapped in
 * apostrophes, with embedded apostrophes doubled by EscapeApostrophe. And, Or and Not combine
 * finished conditions. FoqElementQueryConstructor stores one element so the element-based helpers
 * can be called from ForElement without passing it again. Nothing is cached or shared between
 * calls.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace FOG.Common.ArcGisSystem
{
    public static class FogQueryConstructor
    {
        /// <summary>
        /// Make a FOG query
        /// </summary>
        /// <param name="element">Element to query on</param>
        /// <returns>Query constructor to start writing the query.</returns>
        public static FoqElementQueryConstructor ForElement(IFogDataLayerSet element)
        {
            // Nothing is resolved here; the element is only stored, and each wrapper call uses it
            // later.
            return new FoqElementQueryConstructor(element);
        }

        /// <summary>
        /// Joins the names exactly as given, with no lookup or de-duplication; an empty array gives
        /// an empty string.
        /// </summary>
        public static string MakeFieldsList(params string[] fieldNames)
        {
            return String.Join(",", fieldNames);
        }

        /// <summary>
        /// Order is object id, then shape, then the resolved program fields. The shape is added
        /// only for feature classes, so asking for it on a plain table adds nothing. Example: with
        /// OID field OID and program names mapping to X and Y, (true, true, ...) on a table gives
        /// "OID,X,Y".
        /// </summary>
        public static string MakeFieldsList(this IFogDataLayerSet element, bool addOid, bool addShape, params string[] fogFieldNames)
        {
            string fields = string.Empty;
            if(addOid)
            {
                fields = element.ESRITable.OIDFieldName;
            }

            if(addShape && element.IsFeatureClass)
            {
                // The length test keeps a leading comma out when the object id was not requested.
                fields += (fields.Length == 0 ? string.Empty : ",") + element.ESRIFeatureClass.ShapeFieldName;
            }

            foreach (var fogFieldName in fogFieldNames)
            {
                // Unlike the IFogElement overload below, repeated names are not removed here.
                fields += (fields.Length == 0 ? string.Empty : ",") + element.Fields.FindESRIName(fogFieldName);
            }

            return fields;
        }

        /// <summary>
        /// Lists the object id and every field of the element except the excepted ones (internal
        /// names); the shape field only when asked for. With canHandleMultiplyFields a real field
        /// that several program fields map to is listed once, else once per program field.
        /// </summary>
        public static string MakeFieldsList(IFogElement element, IEnumerable<string> fieldsExceptions,
                                            bool appendShapeField, bool canHandleMultiplyFields)
        {
            // Exceptions arrive as program names and are translated to real names. The match
            // ignores case, so it lines up with field.ESRIName however that name is cased.
            var exceptions = new HashSet<string>(fieldsExceptions.Select(name => element.Fields.FindESRIName(name)),
                                                 StringComparer.OrdinalIgnoreCase);
            // The object id always comes first and cannot be excluded through fieldsExceptions.
            var names = new List<string> { element.ESRITable.OIDFieldName };
            foreach (IFogField field in element.Fields.OfType<IFogField>())
            {
                // The object id is skipped because it is already listed. Geometry fields are
                // skipped because the shape is only appended at the end, and only when asked for.
                if (field.IsOIDField || field.ESRIFieldType == esriFieldType.esriFieldTypeGeometry ||
                    exceptions.Contains(field.ESRIName))
                {
                    continue;
                }
                // This is a linear, case-insensitive scan of what has been collected so far.
                // Example: two program fields both mapping to CODE give "OID,CODE" with the flag
                // set and "OID,CODE,CODE" without it.
                if (canHandleMultiplyFields && names.Contains(field.ESRIName, StringComparer.OrdinalIgnoreCase))
                {
                    continue;
                }
                names.Add(field.ESRIName);
            }
            // The shape field always goes last and only for feature classes.
            if (appendShapeField && element.IsFeatureClass)
            {
                names.Add(element.ESRIFeatureClass.ShapeFieldName);
            }
            return String.Join(",", names);
        }

        /// <summary>
        /// Lists the object id and the named columns (internal names, comma separated), leaving
        /// out read-only and hidden ones when asked to.
        /// </summary>
        public static string MakeFieldsList(IFogElement element, string columnNames, bool excludeReadOnly, bool excludeHidden)
        {
            // The object id is always included; the read-only and hidden filters apply only to the
            // named columns.
            string fields = element.ESRITable.OIDFieldName;
            // Empty entries are dropped and each entry is trimmed before lookup, so " A,,B "
            // resolves A and B.
            foreach (var columnName in columnNames.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // The lookup is by program name, and the cast requires the entry to implement
                // IFogField.
                var field = (IFogField)element.Fields[columnName.Trim()];
                // Editable comes from the underlying geodatabase field, so fields that field marks
                // as non-editable are dropped when excludeReadOnly is set.
                if ((excludeReadOnly && !field.ESRIField.Editable) || (excludeHidden && field.IsInvisible))
                {
                    continue;
                }
                fields += "," + field.ESRIName;
            }
            return fields;
        }

        /// <summary>
        /// Core list builder behind every IN clause. A null sequence gives an empty string. Each
        /// item goes through the converter, or through Convert.ToString when no converter is given,
        /// and null results are skipped. With quoted set, each value is wrapped in apostrophes with
        /// inner ones doubled: {"a", "O'Neil"} becomes 'a','O''Neil'.
        /// </summary>
        public static string CreateCommaSeparatedList<T>(
            IEnumerable<T> items, Converter<T, string> converter, bool quoted)
        {
            if (items != null)
            {
                StringBuilder sb = new StringBuilder();
                foreach (var item in items)
                {
                    string converted = converter != null
                        ? converter(item)
                        : Convert.ToString(item);
                    //Skip null values. 
                    if (converted != null)
                    {
                        //Insert a comma if need be.
                        if (sb.Length > 0)
                        {
                            // A comma is added only when the text does not already end in one. As
                            // a result, unquoted empty strings vanish: {"a", "", "b"} first
                            // becomes "a," and then "a,b". A leading empty value adds nothing and
                            // leaves the builder empty, so no comma is written for it.
                            if (!sb[sb.Length - 1].Equals(','))
                            {
                                sb.Append(",");
                            }
                        }

                        if (quoted)
                        {
                            sb.Append("'").Append(EscapeApostrophe(converted)).Append("'");
                        }
                        else
                        {
                            sb.Append(converted);
                        }
                    }
                }

                return sb.ToString();
            }
            return String.Empty;
        }

        public static string CreateCommaSeparatedList<T>(
            IEnumerable<T> items, Converter<T, string> converter)
        {
            return CreateCommaSeparatedList(items, converter, false);
        }

        public static string CreateCommaSeparatedList<T>(IEnumerable<T> items, bool quoted)
        {
            return CreateCommaSeparatedList(items, null, quoted);
        }

        /// <summary>
        /// This overload gives the plain unquoted form, with each item converted by
        /// Convert.ToString.
        /// </summary>
        public static string CreateCommaSeparatedList<T>(IEnumerable<T> items)
        {
            return CreateCommaSeparatedList(items, null);
        }

        /// <summary>
        /// An empty field name throws ArgumentNullException even though it is not null. A null or
        /// empty value list throws as well, so the method never emits an IN with nothing in the
        /// parentheses. Example: ("F", {1, 2}) gives "F IN (1,2)".
        /// </summary>
        public static string FieldInList(string fieldName, IEnumerable<int> values)
        {
            if (String.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            string vals = CreateCommaSeparatedList(values, false);
            if (string.IsNullOrEmpty(vals))
            {
                throw new InvalidOperationException(
                    "Attempt of searching with IN statement with empty value list");
            }

            return fieldName + " IN (" + vals + ")";
        }

        public static string FieldInList(this IFogElement element, string internalFieldName, IEnumerable<int> values)
        {
            // Fields is cast to IDbSetFields for the lookup, so the element's field set must
            // implement that interface.
            string fieldName = ((IDbSetFields)element.Fields).FindESRIName(internalFieldName);
            return FieldInList(fieldName, values);
        }

        /// <summary>
        /// Ids are quoted and apostrophe-doubled: ("F", {"A1", "B'2"}) gives "F IN ('A1','B''2')".
        /// An empty or null id list throws instead of producing an empty IN.
        /// </summary>
        public static string IdFieldInList(string fieldName, IEnumerable<string> ids)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            string idValues = CreateCommaSeparatedList(ids,
                true);
            if (string.IsNullOrEmpty(idValues))
            {
                throw new InvalidOperationException(
                    "Attempt of searching with IN statement with empty value list");
            }

            return fieldName + " IN (" + idValues + ")";
        }

        public static string IdFieldInList(this IFogDataLayerSet element, string internalFieldName, IEnumerable<string> ids)
        {
            return IdFieldInList(element.Fields.FindESRIName(internalFieldName), ids);
        }

        /// <summary>
        /// This version uses the name returned by GetQualifiedESRIName rather than FindESRIName.
        /// </summary>
        public static string QualifiedIdFieldInList(IFogDataLayerSet element, string internalFieldName, IEnumerable<string> ids)
        {
            return IdFieldInList(element.Fields.GetQualifiedESRIName(internalFieldName), ids);
        }

        public static string NumericFieldInList(IFogDataLayerSet element, string internalFieldName, IEnumerable<int> values)
        {
            return NumericFieldInList(element.Fields.FindESRIName(internalFieldName), values);
        }

        /// <summary>
        /// The checks and the output are the same as FieldInList(string, IEnumerable&lt;int&gt;).
        /// </summary>
        public static string NumericFieldInList(string fieldName, IEnumerable<int> values)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            string idValues = CreateCommaSeparatedList(values, false);
            if (string.IsNullOrEmpty(idValues))
            {
                throw new InvalidOperationException(
                    "Attempt of searching with IN statement with empty value list");
            }

            return fieldName + " IN (" + idValues + ")";
        }

        /// <summary>
        /// OBJECTID IN (specific list of object ids)
        /// </summary>
        /// <param name="element"></param>
        /// <param name="oids"></param>
        /// <returns></returns>
        public static string OidInList(this IFogDataLayerSet element, IEnumerable<int> oids)
        {
            // Delegates to the ITable overload using the element's table.
            return OidInList(element.ESRITable, oids);
        }

        /// <summary>
        /// OBJECTID IN (specific list of object ids)
        /// </summary>
        /// <param name="table"></param>
        /// <param name="oids"></param>
        /// <returns></returns>
        public static string OidInList(this ITable table, IEnumerable<int> oids)
        {
            // There is no empty-list check here. With no oids the result is the object-id field
            // name followed by " IN ()".
            string idValues = CreateCommaSeparatedList(oids, false);

            return table.OIDFieldName + " IN (" + idValues + ")";
        }

        /// <summary>
        /// Like OidInList, but it uses the qualified object-id name from the field set, and it has
        /// no empty-list check either.
        /// </summary>
        public static string QualifiedOidInList(IFogDataLayerSet element, IEnumerable<int> oids)
        {
            string idValues = CreateCommaSeparatedList(oids, false);
            return element.Fields.QualifiedOIDFieldName + " IN (" + idValues + ")";
        }

        /// <summary>
        /// The value is checked before the field name. An empty value is allowed and gives F=''.
        /// </summary>
        public static string FieldEquals(string fieldName, string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            return fieldName + "='" + EscapeApostrophe(value) + "'";
        }

        /// <summary>
        /// The output has spaces around the equals sign: "OID = 7".
        /// </summary>
        public static string OidEquals(this ITable table, int oid)
        {
            return string.Format(
                "{0} = {1}", table.OIDFieldName, oid);
        }

        /// <summary>
        /// Produces the same text as FieldsAreEqual(string, string).
        /// </summary>
        public static string TwoFieldsAreEqual(string fieldName1, string fieldName2)
        {
            if (string.IsNullOrEmpty(fieldName1))
            {
                throw new ArgumentNullException("fieldName1");
            }

            if (string.IsNullOrEmpty(fieldName2))
            {
                throw new ArgumentNullException("fieldName2");
            }

            return fieldName1 + "=" + fieldName2;
        }

        /// <summary>
        /// Of the element-based helpers, only this overload null-checks the element before
        /// resolving the name.
        /// </summary>
        public static string FieldEquals(this IFogDataLayerSet element, string internalFieldName, string value)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            return FieldEquals(element.Fields.FindESRIName(internalFieldName), value);
        }

        /// <summary>
        /// Produces "&lt;OID field&gt;=-1". AlwaysFalseQuery builds a comparable test with -100
        /// through OidInList.
        /// </summary>
        public static string False(this IFogDataLayerSet element)
        {
            return element.ESRITable.OIDFieldName + "=-1";
        }

        public static string FieldIsNotEqual(string fieldName, string value)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            return fieldName + "<>'" + EscapeApostrophe(value) + "'";
        }

        public static string FieldIsNotEqual(IFogDataLayerSet element, string internalFieldName, string value)
        {
            return FieldIsNotEqual(element.Fields.FindESRIName(internalFieldName), value);
        }

        /// <summary>
        /// An integer value is written unquoted: ("F", 2) gives "F&lt;&gt;2".
        /// </summary>
        public static string FieldIsNotEqual(string fieldName, int value)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            return string.Format("{0}<>{1}", fieldName, value);
        }

        public static string FieldIsNotEqual(IFogDataLayerSet element, string internalFieldName, int value)
        {
            return FieldIsNotEqual(element.Fields.FindESRIName(internalFieldName), value);
        }

        public static string FirstFieldIsGreater(string fieldName1, string fieldName2)
        {
            if (String.IsNullOrEmpty(fieldName1))
            {
                throw new ArgumentNullException("fieldName1");
            }
            if (String.IsNullOrEmpty(fieldName2))
            {
                throw new ArgumentNullException("fieldName2");
            }
            return fieldName1 + ">" + fieldName2;
        }

        public static string FirstFieldIsLess(string fieldName1, string fieldName2)
        {
            if (String.IsNullOrEmpty(fieldName1))
            {
                throw new ArgumentNullException("fieldName1");
            }
            if (String.IsNullOrEmpty(fieldName2))
            {
                throw new ArgumentNullException("fieldName2");
            }
            return fieldName1 + "<" + fieldName2;
        }

        /// <summary>
        /// Example: ("F", 3) gives "(F IS NULL) OR (F=3)". The result has no outer parentheses, so
        /// combine it through And, which wraps each part.
        /// </summary>
        public static string FieldIsNullOrEquals(string fieldName, int value)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            return String.Format(
                "({0} IS NULL) OR ({1}={2})",
                fieldName, fieldName, value);
        }

        public static string FieldIsNullOrEquals(IFogDataLayerSet element, string internalFieldName, int value)
        {
            return FieldIsNullOrEquals(element.Fields.FindESRIName(internalFieldName), value);
        }

        /// <summary>
        /// A boolean field is stored as 0 or 1.
        /// </summary>
        public static string FieldIsNullOrEquals(IFogDataLayerSet element, string internalFieldName, bool value)
        {
            // The boolean is mapped to 1 or 0 before formatting, matching that storage.
            return FieldIsNullOrEquals(element, internalFieldName, value ? 1 : 0);
        }

        /// <summary>
        /// The value is not checked here. A null value reaches EscapeApostrophe, and its Replace
        /// call throws NullReferenceException.
        /// </summary>
        public static string FieldIsNullOrEquals(string fieldName, string value)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            return "("+fieldName+" IS NULL) OR ("+fieldName+"='"+EscapeApostrophe(value)+"')";
        }

        public static string FieldIsNullOrEquals(IFogDataLayerSet element, string internalFieldName, string value)
        {
            return FieldIsNullOrEquals(element.Fields.FindESRIName(internalFieldName), value);
        }

        /// <summary>
        /// Example: "F" gives "(F IS NULL) OR (F='')", which matches both nulls and empty strings.
        /// </summary>
        public static string FieldIsNullOrEmpty(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            return "("+fieldName+" IS NULL) OR ("+fieldName+"='"+string.Empty+"')";
        }

        public static string FieldIsNullOrEmpty(this IFogDataLayerSet element, string internalFieldName)
        {
            return FieldIsNullOrEmpty(element.Fields.FindESRIName(internalFieldName));
        }

        public static string FieldsAreEqual(IFogDataLayerSet element, string internalFieldName1, string internalFieldName2)
        {
            return FieldsAreEqual(
                element.Fields.FindESRIName(internalFieldName1),
                element.Fields.FindESRIName(internalFieldName2));
        }

        public static string FieldsAreEqual(string fieldName1, string fieldName2)
        {
            if (string.IsNullOrEmpty(fieldName1))
            {
                throw new ArgumentNullException("fieldName1");
            }

            if (string.IsNullOrEmpty(fieldName2))
            {
                throw new ArgumentNullException("fieldName2");
            }

            return fieldName1 + "=" + fieldName2;
        }

        public static string FieldsAreNotEqual(IFogDataLayerSet element, string internalFieldName1, string internalFieldName2)
        {
            return FieldsAreNotEqual(
                element.Fields.FindESRIName(internalFieldName1),
                element.Fields.FindESRIName(internalFieldName2));
        }

        public static string FieldsAreNotEqual(string fieldName1, string fieldName2)
        {
            if (string.IsNullOrEmpty(fieldName1))
            {
                throw new ArgumentNullException("fieldName1");
            }

            if (string.IsNullOrEmpty(fieldName2))
            {
                throw new ArgumentNullException("fieldName2");
            }

            return fieldName1 + "<>" + fieldName2;
        }

        /// <summary>
        /// The output is unparenthesized, "F IS NULL OR F&lt;&gt;2", so wrap it, for example
        /// through And, before joining it with other conditions.
        /// </summary>
        public static string FieldIsNullOrNotEqual(string fieldName, int value)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }
            return String.Format("{0} IS NULL OR {1}<>{2}", fieldName, fieldName, value);
        }

        public static string FieldIsNullOrNotEqual(
            IFogDataLayerSet element, string internalFieldName, int value)
        {
            return FieldIsNullOrNotEqual(
                element.Fields.FindESRIName(internalFieldName), value);
        }

        public static string FieldIsNotNull(IFogDataLayerSet element, string internalFieldName)
        {
            return FieldIsNotNull(element.Fields.FindESRIName(internalFieldName));
        }

        public static string FieldIsNotNull(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            return fieldName + " IS NOT NULL";
        }

        public static string FieldIsNull(IFogDataLayerSet element, string internalFieldName)
        {
            return FieldIsNull(element.Fields.FindESRIName(internalFieldName));
        }

        public static string FieldIsNull(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            return fieldName + " IS NULL";
        }

        public static string FieldIsNotNullOrEmptyString(this IFogDataLayerSet element, string internalFieldName)
        {
            return FieldIsNotNullOrEmptyString(element.Fields.FindESRIName(internalFieldName));
        }

        /// <summary>
        /// The same name fills both slots: "(F IS NOT NULL) AND (F&lt;&gt;'')".
        /// </summary>
        public static string FieldIsNotNullOrEmptyString(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            return String.Format("({0} IS NOT NULL) AND ({0}<>'')", fieldName);
        }

        /// <summary>
        /// Every part is wrapped in parentheses, so precedence inside a part is kept: ("A=1", "B=2
        /// OR C=3") gives "(A=1) AND (B=2 OR C=3)". Any null or empty part throws
        /// ArgumentOutOfRangeException. An empty array yields an empty string.
        /// </summary>
        public static string And(params string[] expressions)
        {
            if (expressions.Any(string.IsNullOrEmpty))
            {
                throw new ArgumentOutOfRangeException("expressions");
            }

            return string.Join(" AND ", expressions.Select(e => "(" + e + ")"));
        }

        /// <summary>
        /// The sequence is enumerated twice, once for the check and once for the join, so it should
        /// yield the same items both times.
        /// </summary>
        public static string And(IEnumerable<string> expressions)
        {
            if (expressions.Any(string.IsNullOrEmpty))
            {
                throw new ArgumentOutOfRangeException("expressions");
            }

            return string.Join(" AND ", expressions.Select(e => "(" + e + ")"));
        }

        /// <summary>
        /// Both parts are parenthesized: "(a) OR (b)".
        /// </summary>
        public static string Or(string expression1, string expression2)
        {
            if (string.IsNullOrEmpty(expression1))
            {
                throw new ArgumentNullException("expression1");
            }

            if (string.IsNullOrEmpty(expression2))
            {
                throw new ArgumentNullException("expression2");
            }

            return "(" + expression1 + ") OR (" + expression2 + ")";
        }

        public static string Or(string expression1, string expression2, string expression3)
        {
            if (string.IsNullOrEmpty(expression1))
            {
                throw new ArgumentNullException("expression1");
            }

            if (string.IsNullOrEmpty(expression2))
            {
                throw new ArgumentNullException("expression2");
            }

            if (string.IsNullOrEmpty(expression3))
            {
                throw new ArgumentNullException("expression3");
            }

            return "(" + expression1 + ") OR (" + expression2 + ") OR (" + expression3 + ")";
        }

        /// <summary>
        /// Overload resolution sends two or three separate arguments to the fixed overloads above,
        /// so this one handles a single argument, four or more, or an array. Unlike those
        /// overloads, it joins the parts with " OR " and adds no parentheses. Parts that contain
        /// AND are therefore grouped by SQL precedence, so wrap them first. Empty parts are
        /// rejected before the zero-length check, and an empty array throws ArgumentException.
        /// </summary>
        public static string Or(params string[] expressions)
        {
            foreach (var expression in expressions)
            {
                if (string.IsNullOrEmpty(expression))
                {
                    throw new ArgumentException("expressions");
                }
            }

            if (expressions.Length < 1)
            {
                throw new ArgumentException("expressions");
            }

            string result = expressions[0];
            for (int i = 1; i < expressions.Length; i++)
            {
                result += " OR " + expressions[i];
            }

            return result;
        }

        /// <summary>
        /// An extension on string, so conditions can be negated inline: "A=1".Not() gives "NOT
        /// (A=1)".
        /// </summary>
        public static string Not(this string expression1)
        {
            if (String.IsNullOrEmpty(expression1))
            {
                throw new ArgumentNullException("expression1");
            }

            return "NOT (" + expression1 + ")";
        }

        public static string DateFieldIsEqualToDate(IFogDataLayerSet element, string internalFieldName, DateTime requestDate)
        {
            return DateFieldIsEqualToDate(element.Fields.FindESRIName(internalFieldName), requestDate);
        }

        public static string DateFieldIsEqualToDate(string fieldName, DateTime requestDate)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            // The "u" pattern gives yyyy-MM-dd HH:mm:ss followed by Z, and it applies no time-zone
            // conversion, so the DateTime is written as it stands. Fractional seconds are not
            // included.
            string dateString = requestDate.ToString("u", CultureInfo.InvariantCulture);
            // Drops the trailing Z, leaving the bare timestamp inside the date literal.
            dateString = dateString.Substring(0, dateString.Length - 1);
            return fieldName + "=date '" + dateString + "'";
        }

        public static string FieldEquals(string fieldName, int value)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            // The integer is written unquoted: ("F", 4) gives "F=4".
            return string.Format("{0}={1}", fieldName, value);
        }

        public static string FieldEquals(this IFogDataLayerSet element, string internalFieldName, int value)
        {
            return FieldEquals(element.Fields.FindESRIName(internalFieldName), value);
        }

        /// <summary>
        /// A boolean field is stored as 0 or 1.
        /// </summary>
        public static string FieldEquals(this IFogDataLayerSet element, string internalFieldName, bool value)
        {
            // The boolean becomes 1 or 0 and goes through the integer overload.
            return FieldEquals(element, internalFieldName, value ? 1 : 0);
        }

        public static string QualifiedFieldEquals(IFogDataLayerSet element, string internalFieldName, int value)
        {
            return FieldEquals(element.Fields.GetQualifiedESRIName(internalFieldName), value);
        }

        /// <summary>
        /// Example: a field F gives "(F IS NOT NULL) AND (F&lt;&gt;0)", so any non-zero value
        /// counts as true.
        /// </summary>
        public static string FieldIsTrue(IFogDataLayerSet element, string internalFieldName)
        {
            string fieldName = element.Fields.FindESRIName(internalFieldName);
            return And(
                FieldIsNotNull(fieldName),
                FieldIsNotEqual(fieldName, 0));
        }

        /// <summary>
        /// This is the complement of FieldIsTrue: "(F IS NULL) OR (F=0)". A null counts as false,
        /// so every row matches exactly one of the two.
        /// </summary>
        public static string FieldIsFalse(IFogDataLayerSet element, string internalFieldName)
        {
            string fieldName = element.Fields.FindESRIName(internalFieldName);
            return Or(
                FieldIsNull(fieldName),
                FieldEquals(fieldName, 0));
        }

        public static string FieldEquals(string fieldName, double value)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }
            // The invariant culture keeps a dot as the decimal separator, so 2.5 is written F=2.5
            // even when the current culture would write a comma.
            return String.Format(CultureInfo.InvariantCulture, "{0}={1}", fieldName, value);
        }

        public static string FieldEquals(this IFogDataLayerSet element, string internalFieldName, double value)
        {
            return FieldEquals(element.Fields.FindESRIName(internalFieldName), value);
        }

        public static string AlwaysFalseQuery(IFogDataLayerSet element)
        {
            // Builds "<OID field> IN (-100)" through the element-based OidInList.
            return OidInList(element, new[] { -100 });
        }

        /// <summary>
        /// Doubling apostrophes keeps a value inside its quoted literal: O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeApostrophe(string value)
        {
            return value.Replace("'", "''");
        }
    }

    /// <summary>
    /// Binds one element so callers can write ForElement(e).FieldEquals(...) and similar. Each
    /// method forwards to the static overload that takes an element and a program field name.
    /// </summary>
    public class FoqElementQueryConstructor
    {
        public FoqElementQueryConstructor(IFogDataLayerSet element)
        {
            Element = element;
        }

        public IFogDataLayerSet Element { get; }
        
        /// <summary>
        /// The program field name is resolved by FogQueryConstructor, so the same empty-list and
        /// null rules apply here.
        /// </summary>
        public string IdFieldInList(string internalFieldName, IEnumerable<string> ids)
        {
            return FogQueryConstructor.IdFieldInList(Element, internalFieldName, ids);
        }

        /// <summary>
        /// Resolves through the element-based FieldEquals, which throws on a null element or a null
        /// value.
        /// </summary>
        public string FieldEquals(string internalFieldName, string value)
        {
            return FogQueryConstructor.FieldEquals(Element, internalFieldName, value);
        }
    }
}
