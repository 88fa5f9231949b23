using System;
using System.Collections.Generic;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Register of the labels placed during one paint pass, so that a text is drawn once when
    ///   a layer asks for no duplicates. The viewer resets it before each full paint.
    /// </summary>
    public class DRAROVEL_LabelsAreaAbstract
    {
        private readonly HashSet<string> FTexts = new HashSet<string>( StringComparer.Ordinal );

        /// <summary>Forgets all placed labels.</summary>
        public virtual void Reset()
        {
            FTexts.Clear();
        }

        /// <summary>
        ///   True when _text was placed already in this pass; otherwise it is registered and
        ///   false is returned.
        /// </summary>
        public virtual bool IsDuplicated( string _text )
        {
            return !FTexts.Add( _text ?? "" );
        }
    }
}
