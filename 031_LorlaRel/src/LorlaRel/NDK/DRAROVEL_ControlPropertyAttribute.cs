using System;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Kind of a control property marked with DRAROVEL_ControlPropertyAttribute.
    /// </summary>
    public enum DRAROVEL_ControlPropertyKind
    {
        /// <summary>A plain property.</summary>
        Default,
        /// <summary>A property served by the active (native) control.</summary>
        ActiveControl
    }

    /// <summary>
    /// Marks a property of a PVL control as a control property, with its kind and the name of
    /// its editor ("" for none).
    /// </summary>
    [AttributeUsage( AttributeTargets.Property )]
    public class DRAROVEL_ControlPropertyAttribute : Attribute
    {
        public DRAROVEL_ControlPropertyAttribute()
            : this( DRAROVEL_ControlPropertyKind.Default, "" )
        {
        }

        public DRAROVEL_ControlPropertyAttribute( DRAROVEL_ControlPropertyKind _kind, string _editor )
        {
            Kind   = _kind ;
            Editor = _editor ;
        }

        /// <summary>Kind of the property.</summary>
        public DRAROVEL_ControlPropertyKind Kind { get; }

        /// <summary>Name of the property editor.</summary>
        public string Editor { get; }
    }
}
