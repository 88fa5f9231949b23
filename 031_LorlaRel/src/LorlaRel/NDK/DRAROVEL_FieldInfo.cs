namespace LorlaRel.NDK
{
    /// <summary>
    ///   One attribute field of a vector layer. Name/Width/Decimal are as stored in the file;
    ///   the New* values are the pending structure (a rename or resize) written on the next save.
    /// </summary>
    public partial class DRAROVEL_FieldInfo
    {
        public DRAROVEL_FieldInfo( string _name, DRAROVEL_FieldType _type, int _width, int _decimal )
        {
            Name       = _name;
            NewName    = _name;
            ExportName = _name;
            FieldType  = _type;
            Width      = _width;
            NewWidth   = _width;
            Decimal    = _decimal;
            NewDecimal = _decimal;
        }

        public string Name;
        public string NewName;
        public string ExportName;
        public DRAROVEL_FieldType FieldType;
        public int Width;
        public int NewWidth;
        public int Decimal;
        public int NewDecimal;
        public bool Deleted;
        public bool Saved;
        public bool ReadOnly;
        public bool Hidden;
        public bool Temporary;
        public bool IsUID;
        public bool FileFormat;
    }
}
