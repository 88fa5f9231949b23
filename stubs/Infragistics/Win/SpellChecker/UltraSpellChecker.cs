// Stand-in for Infragistics.Win.SpellChecker (the spell checker component); it checks nothing.
using System.ComponentModel;

namespace Infragistics.Win.SpellChecker
{
    /// <summary>The spell checker component a form holds: here it checks nothing.</summary>
    public class UltraSpellChecker : Component
    {
        public UltraSpellChecker()
        {
        }

        public UltraSpellChecker(IContainer container)
        {
            container?.Add(this);
        }

        /// <summary>The controls whose text would be checked.</summary>
        public System.Windows.Forms.Control ContainingControl { get; set; }
    }
}
