using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Standards.ObsParams;

namespace TORLATIX.ValvaRia.Standards.CodeCat
{
    /// <summary>
    /// A step of a catalog's observation code tree: a base code of a code class, or an extension
    /// (characterisation) of the step it belongs to (ParentKey). A step without extensions is a
    /// code an observation takes; Code is then the whole observation code (e.g. "BAB" under "BA").
    /// </summary>
    public class OpCode
    {
        public Guid Key { get; set; }

        public Guid ClassKey { get; set; }

        /// <summary>The step this one extends; null for a base code.</summary>
        public Guid? ParentKey { get; set; }

        public string Code { get; set; }

        public string Text { get; set; }

        /// <summary>The code's type bits (CodeTypeFlag) as OBS_CodeTypeFlags stores them.</summary>
        public long TypeFlags { get; set; }

        public CodeTypeFlag CodeTypeFlag => (CodeTypeFlag)TypeFlags;

        /// <summary>The values an observation of this code is entered with, in entry order.</summary>
        public List<ObsParam> Parameters { get; } = new List<ObsParam>();
    }
}
