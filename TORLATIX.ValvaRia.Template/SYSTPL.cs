using System;

namespace TORLATIX.ValvaRia.Template
{
    /// <summary>
    /// A template as a choice in lists: its id and key; Display and Value are what a list shows
    /// and gives back.
    /// </summary>
    public class SYSTPL
    {
        public Guid TPL_PK { get; set; }

        public string TPL_Key { get; set; }

        public string Display => TPL_Key;

        public Guid Value => TPL_PK;

        public override string ToString() => TPL_Key;
    }
}
