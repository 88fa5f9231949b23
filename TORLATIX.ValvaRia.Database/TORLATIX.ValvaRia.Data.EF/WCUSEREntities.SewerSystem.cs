namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class WCUSEREntities
    {
        /// <summary>Nodes and sections of the project by key.</summary>
        public SewerSystemObjectSet SEWERSYSTEMOBJ
        {
            get { return _SEWERSYSTEMOBJ ?? (_SEWERSYSTEMOBJ = new SewerSystemObjectSet(this)); }
        }
        private SewerSystemObjectSet _SEWERSYSTEMOBJ;
    }
}
