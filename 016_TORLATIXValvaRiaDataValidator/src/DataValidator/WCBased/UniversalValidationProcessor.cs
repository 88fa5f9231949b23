using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using TORLATIX.ValvaRia.DataValidator.WCBased;

namespace DataValidator.WCBased
{
    /// <summary>
    /// Runs the database-wide rules a rule file switches on in its universalrules element, e.g.
    /// &lt;universalrules&gt;&lt;rule id="1" method="GDMS"/&gt;&lt;/universalrules&gt; for the
    /// duplicate key check. A node rule file checks nodes, any other file sections.
    /// </summary>
    public class UniversalValidationProcessor
    {
        private readonly List<UniversalRule> _nodeRules = new List<UniversalRule>();
        private readonly List<UniversalRule> _pipeRules = new List<UniversalRule>();

        public void InitalizeRulesFromXml(XmlDocument xmlDoc, bool isNodeFile)
        {
            List<UniversalRule> rules = isNodeFile ? _nodeRules : _pipeRules;
            rules.Clear();

            foreach (XmlElement ele in xmlDoc.DocumentElement.SelectNodes("universalrules/rule"))
            {
                UniversalRule rule = Create(ele.GetAttribute("id"), isNodeFile);
                if (rule == null)
                {
                    continue;
                }
                rule.Method = ele.GetAttribute("method");
                rules.Add(rule);
            }
        }

        private static UniversalRule Create(string id, bool isNodeFile)
        {
            switch (id.Trim())
            {
                case "1":
                    return new UniqueKeyRule(isNodeFile);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The results of the node rules, or of the section rules, read completely.
        /// </summary>
        public IEnumerable<UniversalValidationResult> Validate(IDbConnection connection, bool nodeOnly, Guid? inspPk)
        {
            List<UniversalRule> rules = nodeOnly ? _nodeRules : _pipeRules;
            return rules.SelectMany(r => r.Proceed(connection, inspPk)).ToList();
        }
    }
}
