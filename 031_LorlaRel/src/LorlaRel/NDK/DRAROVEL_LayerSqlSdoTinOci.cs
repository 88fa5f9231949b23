using System;
using System.Xml.Serialization;



namespace LorlaRel.NDK
{
    /// <summary>
    ///   SQL Sdo Tin Layer using an OCI database connection.
    /// </summary>
    public class DRAROVEL_LayerSqlSdoTinOci : DRAROVEL_LayerSqlSdoTinAbstract
    {
        /// <inheritdoc/>
        public new class MetaClass : DRAROVEL_LayerSqlSdoTinAbstract.MetaClass
        {
            #region static Fields
            /// <summary>
            ///   An instance of MetaClass.
            /// </summary>
            public static readonly MetaClass Instance = new MetaClass();
            #endregion

            #region internal
                /// <summary>
                /// The constructor is protected internal, so the engine normally reaches this type
                /// only through the shared Instance.
                /// </summary>
                protected internal MetaClass() : base() { }
                /// <summary>
                /// An empty static constructor keeps Instance initialized when the type is first
                /// used, not earlier.
                /// </summary>
                static MetaClass() { }
            #endregion

            /// <inheritdoc/>
            public override Type ActualType() { return typeof(DRAROVEL_LayerSqlSdoTinOci); }

            /// <inheritdoc/>
            public override object @new() { return new DRAROVEL_LayerSqlSdoTinOci(); }
        }
        #region constructor
            /// <summary>
            ///   Creates an instance of the sdo tin layer.
            /// </summary>
            public DRAROVEL_LayerSqlSdoTinOci() : base()
            {
                // The OCI connection is chosen here, and the base layer does all its database work
                // through oGisDb.
                oGisDb = new DRAROVEL_DbOci();
            }

            #region GetMetaClass
                /// <summary>
                ///   Returns the MetaClass
                /// </summary>
                /// <returns>
                ///   Metaclass.
                /// </returns>
                public override DRAROVEL_Layer.MetaClass GetMetaClass()
                {
                    // Returns the shared Instance, so every layer of this type reports the same
                    // factory that was registered.
                    return MetaClass.Instance;
                }
            #endregion
        #endregion
    }
}
