// Stand-in for the ADO (ActiveX Data Objects) COM library: the criteria of Recordset.Find and
// Recordset.Filter, clauses "field operator value" (operators = <> < > <= >=; values numbers or
// 'quoted strings' with '' for a quote) joined by AND and OR, AND binding first.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ADODB
{
    internal class RecordsetCriteria
    {
        private class Clause
        {
            public int Field;
            public string Operator;
            public object Value;
        }

        // Alternatives joined by OR, each a list of clauses joined by AND.
        private readonly List<List<Clause>> alternatives = new List<List<Clause>>();

        public static RecordsetCriteria Parse(string text, Fields fields)
        {
            var tokens = Tokenize(text);
            var criteria = new RecordsetCriteria();
            var clauses = new List<Clause>();
            criteria.alternatives.Add(clauses);
            // Clauses sit four tokens apart: three for the clause and one for AND or OR. ADO's
            // Filter accepts parentheses to group clauses, and its Find takes a single clause.
            // This stub has no grouping, so a parenthesis stays part of a name or value, and it
            // lets Find join clauses as freely as Filter.
            for (var i = 0; ; i += 4)
            {
                if (i + 2 >= tokens.Count)
                {
                    throw new ArgumentException("The criteria are not in a form this recordset can use: " + text);
                }
                var field = fields[tokens[i]];
                if (field == null)
                {
                    throw new ArgumentException("The criteria name an unknown field: " + tokens[i]);
                }
                var value = tokens[i + 2];
                decimal number;
                clauses.Add(new Clause
                {
                    Field = field.Index,
                    Operator = tokens[i + 1],
                    Value = value.StartsWith("'") ? value.Substring(1)
                        : decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? (object)number : value
                });
                if (i + 3 == tokens.Count)
                {
                    return criteria;
                }
                var conjunction = tokens[i + 3].ToLowerInvariant();
                if (conjunction == "or")
                {
                    clauses = new List<Clause>();
                    criteria.alternatives.Add(clauses);
                }
                else if (conjunction != "and")
                {
                    throw new ArgumentException("The criteria are not in a form this recordset can use: " + text);
                }
            }
        }

        public bool Matches(object[] row)
        {
            return alternatives.Exists(clauses => clauses.TrueForAll(clause => Matches(row[clause.Field], clause)));
        }

        private static bool Matches(object value, Clause clause)
        {
            if (value == null || value == DBNull.Value)
            {
                return false;
            }
            int comparison;
            if (clause.Value is decimal)
            {
                decimal number;
                if (!decimal.TryParse(Convert.ToString(value is bool ? Convert.ToInt32(value) : value, CultureInfo.InvariantCulture),
                    NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                {
                    return false;
                }
                comparison = number.CompareTo((decimal)clause.Value);
            }
            else
            {
                comparison = string.Compare(Convert.ToString(value, CultureInfo.InvariantCulture), (string)clause.Value,
                    StringComparison.OrdinalIgnoreCase);
            }
            // Only these six operators are known. ADO also accepts LIKE with * or % wildcards;
            // here LIKE gets through Parse and throws only when a row is tested.
            switch (clause.Operator)
            {
                case "=":
                    return comparison == 0;
                case "<>":
                    return comparison != 0;
                case "<":
                    return comparison < 0;
                case ">":
                    return comparison > 0;
                case "<=":
                    return comparison <= 0;
                case ">=":
                    return comparison >= 0;
                default:
                    throw new ArgumentException("Unknown operator in criteria: " + clause.Operator);
            }
        }

        // Splits the text into names, numbers, operators and quoted strings; a quoted string keeps
        // its opening quote as a mark and has '' turned into '.
        private static List<string> Tokenize(string text)
        {
            const string operatorCharacters = "<>=";
            var tokens = new List<string>();
            var i = 0;
            while (i < text.Length)
            {
                var c = text[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '\'')
                {
                    var quoted = new StringBuilder("'");
                    for (i++; i < text.Length; i++)
                    {
                        if (text[i] == '\'')
                        {
                            if (i + 1 < text.Length && text[i + 1] == '\'')
                            {
                                i++;
                            }
                            else
                            {
                                i++;
                                break;
                            }
                        }
                        quoted.Append(text[i]);
                    }
                    tokens.Add(quoted.ToString());
                }
                else
                {
                    var start = i;
                    var isOperator = operatorCharacters.IndexOf(c) >= 0;
                    while (i < text.Length && !char.IsWhiteSpace(text[i]) && text[i] != '\''
                        && operatorCharacters.IndexOf(text[i]) >= 0 == isOperator)
                    {
                        i++;
                    }
                    tokens.Add(text.Substring(start, i - start));
                }
            }
            return tokens;
        }
    }
}
