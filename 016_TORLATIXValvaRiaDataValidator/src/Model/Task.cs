/*
 * Holds a rule's enabled flag, description and numeric id as plain get/set properties; RuleTable
 * sets Bool from a rule row's task column.
 */
namespace TORLATIX.ValvaRia.DataValidator.Model
{
    public class Task
    {
        private bool m_bool;
        private string m_ruleDescription;
        private int m_ruleId;

        public bool Bool
        {
            get { return m_bool; }
            set { m_bool = value; }
        }

        public string RuleDescription
        {
            get { return m_ruleDescription; }
            set { m_ruleDescription = value; }
        }

        public int RuleId
        {
            get { return m_ruleId; }
            set { m_ruleId = value; }
        }
    }
}
