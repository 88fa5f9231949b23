/*
 * Accumulates SQL condition fragments joined by AND or OR and collects their named parameter
 * values for a parameterised WHERE clause. Each fragment is prefixed with its operator unless it
 * is the first one, and empty fragments are dropped. Positional values are matched to the @names
 * found in the fragment text. Groups are filled on a nested builder, wrapped in parentheses and
 * merged into this one together with their parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valvaria.Merger.ProjectMerge.MergeCondition
{
    public class MergerConditionBuilder
    {
        private readonly List<string> _conditions = new();
        private readonly Dictionary<string, object> _parameters = new();

        private const string AND_OPERATOR = " AND ";
        private const string OR_OPERATOR = " OR ";

        public bool HasValidConditions => _conditions.Any(c => !string.IsNullOrEmpty(c));
        
        public IReadOnlyDictionary<string, object> Parameters => _parameters; 

        public string Build()
        {
            if (!HasValidConditions)
            {
                return string.Empty;
            }
            return string.Join(" ", _conditions.Where(c => !string.IsNullOrEmpty(c)));
        }

        /// <summary>
        /// Where and And both connect with AND; Where does not reset earlier conditions.
        /// </summary>
        public MergerConditionBuilder Where(string condition, Dictionary<string, object> paramValues) => AddConditionWithParams(AND_OPERATOR, condition, paramValues);
        public MergerConditionBuilder Where(string condition, params object[] paramValues) => AddConditionWithParams(AND_OPERATOR, condition, paramValues);

        public MergerConditionBuilder And(string condition, Dictionary<string, object> paramValues) => AddConditionWithParams(AND_OPERATOR, condition, paramValues);
        public MergerConditionBuilder And(string condition, params object[] paramValues) => AddConditionWithParams(AND_OPERATOR, condition, paramValues);

        public MergerConditionBuilder Or(string condition, Dictionary<string, object> paramValues) => AddConditionWithParams(OR_OPERATOR, condition, paramValues);
        public MergerConditionBuilder Or(string condition, params object[] paramValues) => AddConditionWithParams(OR_OPERATOR, condition, paramValues);

        public MergerConditionBuilder AndGroup(Action<MergerConditionBuilder> groupBuilder) => AddGroup(AND_OPERATOR, groupBuilder);
        public MergerConditionBuilder OrGroup(Action<MergerConditionBuilder> groupBuilder) => AddGroup(OR_OPERATOR, groupBuilder);


        private MergerConditionBuilder AddConditionWithParams(string conditionOperator, string condition, params object[] paramValues)
        {
            // An empty or null condition is ignored together with its values, so callers may pass
            // a conditional fragment that can come out empty.
            if (string.IsNullOrEmpty(condition)) return this;
            
            AddCondition(conditionOperator, condition);
            HandleParameter(condition, paramValues);
            return this;
        }

        private MergerConditionBuilder AddConditionWithParams(string conditionOperator, string condition, Dictionary<string, object> paramValues)
        {
            if (string.IsNullOrEmpty(condition)) return this;

            AddCondition(conditionOperator, condition);
            HandleParameter(condition, paramValues);
            return this;
        }

        private void AddCondition(string conditionOperator, string condition)
        {
            ArgumentNullException.ThrowIfNull(condition);

            if (_conditions.Any())
            {
                condition = $"{conditionOperator} {condition}";
            }
            _conditions.Add(condition);
        }

        private void HandleParameter(string condition, params object[] paramValues)
        {
            if (paramValues == null || paramValues.Count() == 0)
            {
                return;
            }

            // Value i is bound to the i-th @name in the condition. A null value is skipped but
            // still uses up its position, so ("a = @x AND b = @y", null, 2) binds only y = 2.
            for (var i = 0; i < paramValues.Length; i++)
            {
                var param = paramValues[i];
                if (param == null)
                {
                    continue;
                }

                // Passing more values than the condition has @names makes ExtractParameterName
                // throw.
                var paramName = ExtractParameterName(condition, i);
                _parameters.Add(paramName, param);
            }
        }

        private void HandleParameter(string condition, Dictionary<string, object> paramValues)
        {
            if (paramValues == null || paramValues.Count() == 0)
            {
                return;
            }

            foreach (var param in paramValues)
            {
                if (param.Value == null)
                {
                    continue;
                }

                // Dictionary keys are taken as given and are not checked against the condition
                // text.
                _parameters.Add(param.Key, param.Value);
            }
        }

        private string ExtractParameterName(string condition, int index)
        {
            // The pattern @\w+ picks up every @-prefixed word in order of appearance, including
            // repeats.
            var matches = System.Text.RegularExpressions.Regex.Matches(condition, @"@\w+");
            if (index < 0 || index >= matches.Count)
            {
                throw new ArgumentException("Condition must contain a parameter.");
            }
            return matches[index].Value.TrimStart('@');
        }

        private MergerConditionBuilder AddGroup(string conditionOperator, Action<MergerConditionBuilder> groupBuilder)
        {
            var builder = new MergerConditionBuilder();
            groupBuilder(builder);
            // A group whose callback adds nothing leaves this builder unchanged.
            if (builder.HasValidConditions)
            {
                var whereClause = builder.Build();
                AddCondition(conditionOperator, $"({whereClause})");
                foreach(var param in builder.Parameters)
                {
                    // Group parameters join this builder's set, so a name used both inside and
                    // outside the group makes Add throw.
                    this._parameters.Add(param.Key, param.Value);
                }
            }
            return this;
        }
    }
}
