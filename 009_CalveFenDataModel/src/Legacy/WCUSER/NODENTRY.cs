/*
 * Describes one NODENTRY record as a flat set of typed properties. No property has a backing
 * field: each getter and setter hands the value to the generic GetPropertyValue and
 * SetPropertyValue helpers inherited from DataModelBase, so all state lives behind those two
 * calls. The class adds no logic of its own. Its attributes only tell Entity Framework how the key
 * is generated and tell System.ComponentModel consumers how to label or hide each property.
 * Properties typed Nullable<T> can hold null, while NOE_PK and NOE_Node_FK are plain Guid and
 * cannot.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;

using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// The display name repeats the class name exactly, and renaming the class does not change this
    /// string, so the two have to be edited together.
    /// </summary>
    [DisplayName("NODENTRY")]
    public class NODENTRY : DataModelBase
    {
        #region Property
        /// <summary>
        /// DatabaseGeneratedOption.Identity marks this key as one the database generates when the
        /// row is inserted. Browsable(false) hides it from property grids and other designer views
        /// that honour the attribute.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [DisplayName("NOE_PK"), Browsable(false)]
        public System.Guid NOE_PK
        {
            // The getter passes only a type argument and no property name, so which stored value
            // comes back is decided inside DataModelBase; the type argument must stay equal to the
            // property's declared type.
            get
            {
                return GetPropertyValue<System.Guid>();
            }
            // The setter uses the same type argument as the getter. If the property's type
            // changes, both calls must change with it, or the two helpers would be asked for
            // different types for the same property.
            set
            {
                SetPropertyValue<System.Guid>(value);
            }
        }
        /// <summary>
        /// This is a plain Guid rather than Nullable&lt;Guid&gt;, so the link can never be null,
        /// unlike NOE_Section_REF further down.
        /// </summary>
        [DisplayName("NOE_Node_FK")]
        public System.Guid NOE_Node_FK
        {
            get
            {
                return GetPropertyValue<System.Guid>();
            }
            set
            {
                SetPropertyValue<System.Guid>(value);
            }
        }
        /// <summary>
        /// Every DisplayName string here repeats its property name word for word. A rename
        /// therefore has to be made in the attribute as well, or labels shown through
        /// System.ComponentModel will keep the old name.
        /// </summary>
        [DisplayName("NOE_Key")]
        public string NOE_Key
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        [DisplayName("NOE_Type")]
        public string NOE_Type
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        [DisplayName("NOE_Tee")]
        public string NOE_Tee
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        [DisplayName("NOE_State")]
        public string NOE_State
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        /// <summary>
        /// Declared Nullable&lt;int&gt;, so callers can tell a null position apart from a position
        /// of 0.
        /// </summary>
        [DisplayName("NOE_ClockPosition")]
        public System.Nullable<int> NOE_ClockPosition
        {
            get
            {
                return GetPropertyValue<System.Nullable<int>>();
            }
            set
            {
                SetPropertyValue<System.Nullable<int>>(value);
            }
        }
        [DisplayName("NOE_Observation")]
        public string NOE_Observation
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        [DisplayName("NOE_Shape")]
        public string NOE_Shape
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        /// <summary>
        /// NOE_Size1 and NOE_Size2 are independent nullable decimals, so either can be set while
        /// the other stays null. Decimal keeps base-10 fractions such as 0.1 exact instead of
        /// rounding them as binary floating point would.
        /// </summary>
        [DisplayName("NOE_Size1")]
        public System.Nullable<decimal> NOE_Size1
        {
            get
            {
                return GetPropertyValue<System.Nullable<decimal>>();
            }
            set
            {
                SetPropertyValue<System.Nullable<decimal>>(value);
            }
        }
        [DisplayName("NOE_Size2")]
        public System.Nullable<decimal> NOE_Size2
        {
            get
            {
                return GetPropertyValue<System.Nullable<decimal>>();
            }
            set
            {
                SetPropertyValue<System.Nullable<decimal>>(value);
            }
        }
        [DisplayName("NOE_Height")]
        public System.Nullable<decimal> NOE_Height
        {
            get
            {
                return GetPropertyValue<System.Nullable<decimal>>();
            }
            set
            {
                SetPropertyValue<System.Nullable<decimal>>(value);
            }
        }
        [DisplayName("NOE_Material")]
        public string NOE_Material
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        /// <summary>
        /// This setter applies no sign or range check, so any decimal, including a negative one,
        /// goes straight to SetPropertyValue.
        /// </summary>
        [DisplayName("NOE_Drop")]
        public System.Nullable<decimal> NOE_Drop
        {
            get
            {
                return GetPropertyValue<System.Nullable<decimal>>();
            }
            set
            {
                SetPropertyValue<System.Nullable<decimal>>(value);
            }
        }
        [DisplayName("NOE_BackDrop")]
        public System.Nullable<decimal> NOE_BackDrop
        {
            get
            {
                return GetPropertyValue<System.Nullable<decimal>>();
            }
            set
            {
                SetPropertyValue<System.Nullable<decimal>>(value);
            }
        }
        /// <summary>
        /// Typed decimal, unlike the int NOE_ClockPosition, so it can carry fractional values such
        /// as 4.5.
        /// </summary>
        [DisplayName("NOE_BendClkH")]
        public System.Nullable<decimal> NOE_BendClkH
        {
            get
            {
                return GetPropertyValue<System.Nullable<decimal>>();
            }
            set
            {
                SetPropertyValue<System.Nullable<decimal>>(value);
            }
        }
        /// <summary>
        /// NOE_JointAngle and NOE_TangentAngle apply no bounds in this class. A value such as 370
        /// or -15 is stored as given.
        /// </summary>
        [DisplayName("NOE_JointAngle")]
        public System.Nullable<decimal> NOE_JointAngle
        {
            get
            {
                return GetPropertyValue<System.Nullable<decimal>>();
            }
            set
            {
                SetPropertyValue<System.Nullable<decimal>>(value);
            }
        }
        [DisplayName("NOE_TangentAngle")]
        public System.Nullable<decimal> NOE_TangentAngle
        {
            get
            {
                return GetPropertyValue<System.Nullable<decimal>>();
            }
            set
            {
                SetPropertyValue<System.Nullable<decimal>>(value);
            }
        }
        /// <summary>
        /// Held only as a string. Nothing in this class parses or validates its contents, and it is
        /// not kept in step with any other property.
        /// </summary>
        [DisplayName("NOE_ConnectionVector_WKT")]
        public string NOE_ConnectionVector_WKT
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        [DisplayName("NOE_Fixing")]
        public string NOE_Fixing
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        /// <summary>
        /// Nullable&lt;Guid&gt;, so unlike NOE_Node_FK this reference can be left null.
        /// </summary>
        [DisplayName("NOE_Section_REF")]
        public System.Nullable<System.Guid> NOE_Section_REF
        {
            get
            {
                return GetPropertyValue<System.Nullable<System.Guid>>();
            }
            set
            {
                SetPropertyValue<System.Nullable<System.Guid>>(value);
            }
        }
        [DisplayName("NOE_SectionType")]
        public string NOE_SectionType
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        /// <summary>
        /// NOE_FlowFrom and NOE_FlowTo are separate strings that this class never compares, so both
        /// may hold the same value or either may be null.
        /// </summary>
        [DisplayName("NOE_FlowFrom")]
        public string NOE_FlowFrom
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        [DisplayName("NOE_FlowTo")]
        public string NOE_FlowTo
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        [DisplayName("NOE_PipeCondition")]
        public string NOE_PipeCondition
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        [DisplayName("NOE_SealCondition")]
        public string NOE_SealCondition
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        [DisplayName("NOE_SpecialCondition")]
        public string NOE_SpecialCondition
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        /// <summary>
        /// A string, unlike the Guid-typed _FK and _REF properties, so no Guid format is imposed on
        /// its value.
        /// </summary>
        [DisplayName("NOE_StructureID")]
        public string NOE_StructureID
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        /// <summary>
        /// NOE_Shape and NOE_Shape_WKT are separate properties. Setting one does not update the
        /// other, so code that changes one must keep the other consistent itself.
        /// </summary>
        [DisplayName("NOE_Shape_WKT")]
        public string NOE_Shape_WKT
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        [DisplayName("NOE_Memo")]
        public string NOE_Memo
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        /// <summary>
        /// NOE_DepthToInvert and NOE_InvertLevel are set and read independently. Neither is
        /// computed from the other here.
        /// </summary>
        [DisplayName("NOE_DepthToInvert")]
        public System.Nullable<decimal> NOE_DepthToInvert
        {
            get
            {
                return GetPropertyValue<System.Nullable<decimal>>();
            }
            set
            {
                SetPropertyValue<System.Nullable<decimal>>(value);
            }
        }
        [DisplayName("NOE_InvertLevel")]
        public System.Nullable<decimal> NOE_InvertLevel
        {
            get
            {
                return GetPropertyValue<System.Nullable<decimal>>();
            }
            set
            {
                SetPropertyValue<System.Nullable<decimal>>(value);
            }
        }
        [DisplayName("NOE_Lining")]
        public string NOE_Lining
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        [DisplayName("NOE_LiningMaterial")]
        public string NOE_LiningMaterial
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        [DisplayName("NOE_LiningType")]
        public string NOE_LiningType
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        /// <summary>
        /// The casing differs from NOE_BackDrop ("Backdrop" here, "BackDrop" there). Code that
        /// binds to properties by name must use each spelling exactly as declared.
        /// </summary>
        [DisplayName("NOE_BackdropDia")]
        public System.Nullable<decimal> NOE_BackdropDia
        {
            get
            {
                return GetPropertyValue<System.Nullable<decimal>>();
            }
            set
            {
                SetPropertyValue<System.Nullable<decimal>>(value);
            }
        }
        [DisplayName("NOE_Importance")]
        public string NOE_Importance
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        /// <summary>
        /// NOE_Grade is a nullable int and NOE_GradeType is a separate string. The class does not
        /// tie them together, so either can be set without the other.
        /// </summary>
        [DisplayName("NOE_Grade")]
        public System.Nullable<int> NOE_Grade
        {
            get
            {
                return GetPropertyValue<System.Nullable<int>>();
            }
            set
            {
                SetPropertyValue<System.Nullable<int>>(value);
            }
        }
        [DisplayName("NOE_GradeType")]
        public string NOE_GradeType
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        [DisplayName("NOE_DepthFlow")]
        public System.Nullable<decimal> NOE_DepthFlow
        {
            get
            {
                return GetPropertyValue<System.Nullable<decimal>>();
            }
            set
            {
                SetPropertyValue<System.Nullable<decimal>>(value);
            }
        }
        /// <summary>
        /// Declared as a string rather than a bool, so any text is accepted. Code that tests this
        /// property has to compare string values.
        /// </summary>
        [DisplayName("NOE_RequiresAttention")]
        public string NOE_RequiresAttention
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        /// <summary>
        /// A free string, unlike the Guid-typed NOE_Section_REF, so no particular format is
        /// enforced.
        /// </summary>
        [DisplayName("NOE_Foreign_REF")]
        public string NOE_Foreign_REF
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue<string>(value);
            }
        }
        /// <summary>
        /// Nullable, so code that sorts by this property must decide where null entries go. Null
        /// and 0 are distinct values.
        /// </summary>
        [DisplayName("NOE_SortOrder")]
        public System.Nullable<int> NOE_SortOrder
        {
            get
            {
                return GetPropertyValue<System.Nullable<int>>();
            }
            set
            {
                SetPropertyValue<System.Nullable<int>>(value);
            }
        }
        [DisplayName("NOE_SysData")]
        public System.Nullable<decimal> NOE_SysData
        {
            get
            {
                return GetPropertyValue<System.Nullable<decimal>>();
            }
            set
            {
                SetPropertyValue<System.Nullable<decimal>>(value);
            }
        }
        /// <summary>
        /// A nullable DateTime, so null is a state distinct from every date. This class never
        /// assigns a value to it on its own.
        /// </summary>
        [DisplayName("NOE_Deleted")]
        public System.Nullable<System.DateTime> NOE_Deleted
        {
            get
            {
                return GetPropertyValue<System.Nullable<System.DateTime>>();
            }
            set
            {
                SetPropertyValue<System.Nullable<System.DateTime>>(value);
            }
        }
        /// <summary>
        /// Also nullable, and nothing in this class refreshes it when other properties change.
        /// Whatever value it holds was written through the setter.
        /// </summary>
        [DisplayName("NOE_TimeStamp")]
        public System.Nullable<System.DateTime> NOE_TimeStamp
        {
            get
            {
                return GetPropertyValue<System.Nullable<System.DateTime>>();
            }
            set
            {
                SetPropertyValue<System.Nullable<System.DateTime>>(value);
            }
        }
        #endregion

        /// <summary>
        /// The explicit parameterless constructor lets frameworks and designers create an empty
        /// instance before filling its properties one by one.
        /// </summary>
        public NODENTRY() { }
    }
}
