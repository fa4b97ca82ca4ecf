using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using FOG.Interfaces;

namespace FOG.Project.SpecificObjects.TabularData {
    /// <summary>
    /// Rules that fill a table point of type T from the fields of one pasted text row. Each rule
    /// reads the fields at its positions, parses them and hands the value to its setter.
    /// </summary>
    public class ParseRulesForExternalPaste<T> : IParseRulesForExternalPaste where T : IFogSpecialTablePoint {
        private readonly List<Rule> m_rules = new List<Rule>();

        public ParseRulesForExternalPaste<T> ConstructDoubleValue(int index, Action<T, double> setter, bool updatesEsriLocation) {
            return AddRule(new[] { index }, fields => ParseDouble(fields[0]), (point, value) => setter(point, (double)value), updatesEsriLocation);
        }

        public ParseRulesForExternalPaste<T> ConstructIntValue(int index, Action<T, int> setter, bool updatesEsriLocation) {
            return AddRule(new[] { index }, fields => ParseInt(fields[0]), (point, value) => setter(point, (int)value), updatesEsriLocation);
        }

        public ParseRulesForExternalPaste<T> ConstructTimespanValue(int index, Action<T, TimeSpan> setter, bool updatesEsriLocation) {
            return AddRule(new[] { index }, fields => ParseTimeSpan(fields[0]), (point, value) => setter(point, (TimeSpan)value), updatesEsriLocation);
        }

        /// <summary>
        /// The fields at the given positions are joined with a space, so a date and a time pasted
        /// as two fields ("01.05.2020" "10:30") are read as one value.
        /// </summary>
        public ParseRulesForExternalPaste<T> ConstructDateTimeValue(int[] indices, Action<T, DateTime> setter, bool updatesEsriLocation) {
            return AddRule(indices, fields => ParseDateTime(string.Join(" ", fields)), (point, value) => setter(point, (DateTime)value), updatesEsriLocation);
        }

        /// <summary>
        /// All fields are parsed before any value is set, so a row with one bad field leaves the
        /// point unchanged. Values that move the point's drawn location are then passed through
        /// the item's formatter, when the item formats its values.
        /// </summary>
        public bool TryUpdateRowWithParsedValues(IFogTableBasedSpecialItem specialObject, IFogSpecialTablePoint point, string[] rowComponentsAsString) {
            if (!(point is T) || rowComponentsAsString == null) {
                return false;
            }

            var parsedValues = new List<object>();
            foreach (Rule rule in m_rules) {
                if (rule.Indices.Any(i => i < 0 || i >= rowComponentsAsString.Length)) {
                    return false;
                }
                string[] fields = rule.Indices.Select(i => rowComponentsAsString[i]).ToArray();
                object value;
                if (!rule.TryParse(fields, out value)) {
                    return false;
                }
                parsedValues.Add(value);
            }

            T typedPoint = (T)point;
            for (int i = 0; i < m_rules.Count; i++) {
                m_rules[i].Setter(typedPoint, parsedValues[i]);
            }

            var formatter = specialObject as IFogDoubleFormater;
            if (formatter != null && m_rules.Any(rule => rule.UpdatesEsriLocation)) {
                point.FromEsriPoint(point.ToEsriPoint(), formatter);
            }
            return true;
        }

        private ParseRulesForExternalPaste<T> AddRule(int[] indices, Func<string[], object> parser, Action<T, object> setter, bool updatesEsriLocation) {
            m_rules.Add(new Rule(indices, parser, setter, updatesEsriLocation));
            return this;
        }

        private static object ParseDouble(string text) {
            double result;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out result)
                || double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result)) {
                return result;
            }
            throw new FormatException();
        }

        private static object ParseInt(string text) {
            int result;
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out result)
                || int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out result)) {
                return result;
            }
            throw new FormatException();
        }

        private static object ParseTimeSpan(string text) {
            TimeSpan result;
            if (TimeSpan.TryParse(text, CultureInfo.CurrentCulture, out result)
                || TimeSpan.TryParse(text, CultureInfo.InvariantCulture, out result)) {
                return result;
            }
            throw new FormatException();
        }

        private static object ParseDateTime(string text) {
            DateTime result;
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out result)
                || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out result)) {
                return result;
            }
            throw new FormatException();
        }

        private sealed class Rule {
            private readonly Func<string[], object> m_parser;

            public Rule(int[] indices, Func<string[], object> parser, Action<T, object> setter, bool updatesEsriLocation) {
                Indices = indices;
                m_parser = parser;
                Setter = setter;
                UpdatesEsriLocation = updatesEsriLocation;
            }

            public int[] Indices { get; private set; }
            public Action<T, object> Setter { get; private set; }
            public bool UpdatesEsriLocation { get; private set; }

            public bool TryParse(string[] fields, out object value) {
                try {
                    value = m_parser(fields);
                    return true;
                }
                catch (FormatException) {
                    value = null;
                    return false;
                }
            }
        }
    }
}
