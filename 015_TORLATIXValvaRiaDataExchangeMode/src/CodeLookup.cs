/*
 * Models code tables as rows holding a code and its description, and declares one empty subclass
 * per table. The subclasses add no members, so each one differs from the others only by the name
 * string on its class attribute. CodeLookup itself carries no class-level attribute.
 */
namespace TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities
{
    public class CodeLookup : BaseAccessDataExchangeModel
    {
        /// <summary>
        /// Every subclass inherits both tagged properties, so CODE and DESCRIPT appear on each
        /// table.
        /// </summary>
        [DataExchangeName("CODE")]
        public string Code { set; get; }

        [DataExchangeName("DESCRIPT")]
        public string Description { set; get; }
    }

    /// <summary>
    /// Adding another table means adding one more empty subclass with its own attribute name, in
    /// the same way as the entries below.
    /// </summary>
    [DataExchangeName("AREA")]
    public class AREA : CodeLookup
    {
    }

    [DataExchangeName("COMPAS")]
    public class COMPAS : CodeLookup
    {
    }

    [DataExchangeName("COMPONENTS")]
    public class COMPONENTS : CodeLookup
    {
    }

    [DataExchangeName("CONDITION")]
    public class CONDITION : CodeLookup
    {
    }
    [DataExchangeName("CREW")]
    public class CREW : CodeLookup
    {
    }

    [DataExchangeName("DISTRICT")]
    public class DISTRICT : CodeLookup
    {
    }

    [DataExchangeName("DIRECTION")]
    public class DIRECTION : CodeLookup
    {
    }

    [DataExchangeName("JOINTTYPE")]
    public class JOINTTYPE : CodeLookup
    {
    }

    [DataExchangeName("LOCATION")]
    public class LOCATION : CodeLookup
    {
    }

    [DataExchangeName("MATERIAL")]
    public class MATERIAL : CodeLookup
    {
    }

    [DataExchangeName("OBMEASUOM")]
    public class OBMEASUOM : CodeLookup
    {
    }

    [DataExchangeName("OBPOS")]
    public class OBPOS : CodeLookup
    {
    }

    [DataExchangeName("RESULT")]
    public class RESULT : CodeLookup
    {
    }

    [DataExchangeName("SERVICE")]
    public class SERVICE : CodeLookup
    {
    }

    [DataExchangeName("SHAPE")]
    public class SHAPE : CodeLookup
    {
    }

    [DataExchangeName("SUBAREA")]
    public class SUBAREA : CodeLookup
    {

    }

    [DataExchangeName("SURFACE")]
    public class SURFACE : CodeLookup
    {

    }

    [DataExchangeName("UNITOFMEAS")]
    public class UNITOFMEAS : CodeLookup
    {

    }
}
