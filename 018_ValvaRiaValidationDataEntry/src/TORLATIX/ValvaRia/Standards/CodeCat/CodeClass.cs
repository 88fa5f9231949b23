using System;

namespace TORLATIX.ValvaRia.Standards.CodeCat
{
    /// <summary>
    /// A class of a catalog's observation codes (e.g. structural, operational, construction).
    /// </summary>
    public class CodeClass
    {
        public Guid Key { get; set; }

        public string Code { get; set; }

        public string Text { get; set; }
    }
}
