// Generated: one entity set a table of the meta database.
using System.Data.Entity.Core.Objects;

namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class WCMETAEntities
    {
        /// <summary>
        /// Each set is created on the first read of its property by CreateObjectSet with the entity
        /// set name, resolved in the WCMETAEntities container given to the base constructor. The ??
        /// caches it in the field, so later reads return the same ObjectSet.
        /// </summary>
        public ObjectSet<CONTACT> CONTACT
        {
            // The literal must equal the entity set name in the model. If no set of that name
            // exists, CreateObjectSet throws on this first read, not when the context is built.
            get { return _CONTACT ?? (_CONTACT = CreateObjectSet<CONTACT>("CONTACT")); }
        }
        /// <summary>
        /// Null until the CONTACT property is first read. Nothing here resets it, so the instance
        /// lives as long as the context.
        /// </summary>
        private ObjectSet<CONTACT> _CONTACT;

        public ObjectSet<COSTPOS> COSTPOS
        {
            get { return _COSTPOS ?? (_COSTPOS = CreateObjectSet<COSTPOS>("COSTPOS")); }
        }
        private ObjectSet<COSTPOS> _COSTPOS;

        public ObjectSet<DIRECTORY> DIRECTORY
        {
            get { return _DIRECTORY ?? (_DIRECTORY = CreateObjectSet<DIRECTORY>("DIRECTORY")); }
        }
        private ObjectSet<DIRECTORY> _DIRECTORY;

        /// <summary>
        /// Reading the property runs no query. The ObjectSet is a query root, and the database is
        /// hit only when a query built on it is enumerated.
        /// </summary>
        public ObjectSet<EQINTX> EQINTX
        {
            get { return _EQINTX ?? (_EQINTX = CreateObjectSet<EQINTX>("EQINTX")); }
        }
        private ObjectSet<EQINTX> _EQINTX;

        public ObjectSet<EQOPX> EQOPX
        {
            get { return _EQOPX ?? (_EQOPX = CreateObjectSet<EQOPX>("EQOPX")); }
        }
        private ObjectSet<EQOPX> _EQOPX;

        public ObjectSet<EQSENS> EQSENS
        {
            get { return _EQSENS ?? (_EQSENS = CreateObjectSet<EQSENS>("EQSENS")); }
        }
        private ObjectSet<EQSENS> _EQSENS;

        public ObjectSet<EQSPSX> EQSPSX
        {
            get { return _EQSPSX ?? (_EQSPSX = CreateObjectSet<EQSPSX>("EQSPSX")); }
        }
        private ObjectSet<EQSPSX> _EQSPSX;

        /// <summary>
        /// Queries through the set return tracked entities. With the default merge option, rows
        /// already in the context keep their in-memory values instead of being overwritten by a
        /// re-query.
        /// </summary>
        public ObjectSet<EQUIPMENT> EQUIPMENT
        {
            get { return _EQUIPMENT ?? (_EQUIPMENT = CreateObjectSet<EQUIPMENT>("EQUIPMENT")); }
        }
        private ObjectSet<EQUIPMENT> _EQUIPMENT;

        public ObjectSet<INTERFACE> INTERFACE
        {
            get { return _INTERFACE ?? (_INTERFACE = CreateObjectSet<INTERFACE>("INTERFACE")); }
        }
        private ObjectSet<INTERFACE> _INTERFACE;

        /// <summary>
        /// AddObject on a set marks the entity Added and DeleteObject marks it Deleted in this
        /// context's state manager. Neither writes to the database until SaveChanges runs.
        /// </summary>
        public ObjectSet<METACLASS> METACLASS
        {
            get { return _METACLASS ?? (_METACLASS = CreateObjectSet<METACLASS>("METACLASS")); }
        }
        private ObjectSet<METACLASS> _METACLASS;

        public ObjectSet<METACOL> METACOL
        {
            get { return _METACOL ?? (_METACOL = CreateObjectSet<METACOL>("METACOL")); }
        }
        private ObjectSet<METACOL> _METACOL;

        public ObjectSet<METAIDX> METAIDX
        {
            get { return _METAIDX ?? (_METAIDX = CreateObjectSet<METAIDX>("METAIDX")); }
        }
        private ObjectSet<METAIDX> _METAIDX;

        public ObjectSet<METALOG> METALOG
        {
            get { return _METALOG ?? (_METALOG = CreateObjectSet<METALOG>("METALOG")); }
        }
        private ObjectSet<METALOG> _METALOG;

        public ObjectSet<METAOBJ> METAOBJ
        {
            get { return _METAOBJ ?? (_METAOBJ = CreateObjectSet<METAOBJ>("METAOBJ")); }
        }
        private ObjectSet<METAOBJ> _METAOBJ;

        /// <summary>
        /// Entities returned through any of these sets can load navigation properties lazily,
        /// because the constructor enables lazy loading. That works only while this context is not
        /// disposed.
        /// </summary>
        public ObjectSet<METATRASH> METATRASH
        {
            get { return _METATRASH ?? (_METATRASH = CreateObjectSet<METATRASH>("METATRASH")); }
        }
        private ObjectSet<METATRASH> _METATRASH;

        public ObjectSet<METAVER> METAVER
        {
            get { return _METAVER ?? (_METAVER = CreateObjectSet<METAVER>("METAVER")); }
        }
        private ObjectSet<METAVER> _METAVER;

        public ObjectSet<METHODGROUP> METHODGROUP
        {
            get { return _METHODGROUP ?? (_METHODGROUP = CreateObjectSet<METHODGROUP>("METHODGROUP")); }
        }
        private ObjectSet<METHODGROUP> _METHODGROUP;

        public ObjectSet<MGMGX> MGMGX
        {
            get { return _MGMGX ?? (_MGMGX = CreateObjectSet<MGMGX>("MGMGX")); }
        }
        private ObjectSet<MGMGX> _MGMGX;

        public ObjectSet<MGSMX> MGSMX
        {
            get { return _MGSMX ?? (_MGSMX = CreateObjectSet<MGSMX>("MGSMX")); }
        }
        private ObjectSet<MGSMX> _MGSMX;

        /// <summary>
        /// Sets are independent: reading OPERATOR creates only its own ObjectSet, so a context that
        /// never touches a table never creates that table's set.
        /// </summary>
        public ObjectSet<OPERATOR> OPERATOR
        {
            get { return _OPERATOR ?? (_OPERATOR = CreateObjectSet<OPERATOR>("OPERATOR")); }
        }
        private ObjectSet<OPERATOR> _OPERATOR;

        public ObjectSet<PACKER> PACKER
        {
            get { return _PACKER ?? (_PACKER = CreateObjectSet<PACKER>("PACKER")); }
        }
        private ObjectSet<PACKER> _PACKER;

        public ObjectSet<PARTHIST> PARTHIST
        {
            get { return _PARTHIST ?? (_PARTHIST = CreateObjectSet<PARTHIST>("PARTHIST")); }
        }
        private ObjectSet<PARTHIST> _PARTHIST;

        public ObjectSet<PARTICIPANT> PARTICIPANT
        {
            get { return _PARTICIPANT ?? (_PARTICIPANT = CreateObjectSet<PARTICIPANT>("PARTICIPANT")); }
        }
        private ObjectSet<PARTICIPANT> _PARTICIPANT;

        public ObjectSet<PITSTD> PITSTD
        {
            get { return _PITSTD ?? (_PITSTD = CreateObjectSet<PITSTD>("PITSTD")); }
        }
        private ObjectSet<PITSTD> _PITSTD;

        /// <summary>
        /// Declaration order has no effect. To add a table, declare a property and a field in this
        /// same pattern with the new entity set name and type.
        /// </summary>
        public ObjectSet<PROPERTY> PROPERTY
        {
            get { return _PROPERTY ?? (_PROPERTY = CreateObjectSet<PROPERTY>("PROPERTY")); }
        }
        private ObjectSet<PROPERTY> _PROPERTY;

        public ObjectSet<PROPX> PROPX
        {
            get { return _PROPX ?? (_PROPX = CreateObjectSet<PROPX>("PROPX")); }
        }
        private ObjectSet<PROPX> _PROPX;

        public ObjectSet<REATX> REATX
        {
            get { return _REATX ?? (_REATX = CreateObjectSet<REATX>("REATX")); }
        }
        private ObjectSet<REATX> _REATX;

        public ObjectSet<REHABATTR> REHABATTR
        {
            get { return _REHABATTR ?? (_REHABATTR = CreateObjectSet<REHABATTR>("REHABATTR")); }
        }
        private ObjectSet<REHABATTR> _REHABATTR;

        /// <summary>
        /// Entities queried through REHABILITATION or any other set are identified by their key in
        /// the state manager, so the same row read by two queries yields one object instance.
        /// </summary>
        public ObjectSet<REHABILITATION> REHABILITATION
        {
            get { return _REHABILITATION ?? (_REHABILITATION = CreateObjectSet<REHABILITATION>("REHABILITATION")); }
        }
        private ObjectSet<REHABILITATION> _REHABILITATION;

        public ObjectSet<SINGLEMETHOD> SINGLEMETHOD
        {
            get { return _SINGLEMETHOD ?? (_SINGLEMETHOD = CreateObjectSet<SINGLEMETHOD>("SINGLEMETHOD")); }
        }
        private ObjectSet<SINGLEMETHOD> _SINGLEMETHOD;

        public ObjectSet<SMCPX> SMCPX
        {
            get { return _SMCPX ?? (_SMCPX = CreateObjectSet<SMCPX>("SMCPX")); }
        }
        private ObjectSet<SMCPX> _SMCPX;

        public ObjectSet<SMDGX> SMDGX
        {
            get { return _SMDGX ?? (_SMDGX = CreateObjectSet<SMDGX>("SMDGX")); }
        }
        private ObjectSet<SMDGX> _SMDGX;

        /// <summary>
        /// Two reads of TAX on the same context share one ObjectSet, but two WCMETAEntities
        /// instances each create their own and track entities separately.
        /// </summary>
        public ObjectSet<TAX> TAX
        {
            get { return _TAX ?? (_TAX = CreateObjectSet<TAX>("TAX")); }
        }
        private ObjectSet<TAX> _TAX;

        public ObjectSet<TOFP> TOFP
        {
            get { return _TOFP ?? (_TOFP = CreateObjectSet<TOFP>("TOFP")); }
        }
        private ObjectSet<TOFP> _TOFP;

        public ObjectSet<WGEQX> WGEQX
        {
            get { return _WGEQX ?? (_WGEQX = CreateObjectSet<WGEQX>("WGEQX")); }
        }
        private ObjectSet<WGEQX> _WGEQX;

        public ObjectSet<WGOPX> WGOPX
        {
            get { return _WGOPX ?? (_WGOPX = CreateObjectSet<WGOPX>("WGOPX")); }
        }
        private ObjectSet<WGOPX> _WGOPX;

        public ObjectSet<WGWPX> WGWPX
        {
            get { return _WGWPX ?? (_WGWPX = CreateObjectSet<WGWPX>("WGWPX")); }
        }
        private ObjectSet<WGWPX> _WGWPX;

        public ObjectSet<WORKGROUP> WORKGROUP
        {
            get { return _WORKGROUP ?? (_WORKGROUP = CreateObjectSet<WORKGROUP>("WORKGROUP")); }
        }
        private ObjectSet<WORKGROUP> _WORKGROUP;

        /// <summary>
        /// A query on WORKPROC or any other set after the context is disposed throws
        /// ObjectDisposedException, since each set is bound to the context that created it.
        /// </summary>
        public ObjectSet<WORKPROC> WORKPROC
        {
            get { return _WORKPROC ?? (_WORKPROC = CreateObjectSet<WORKPROC>("WORKPROC")); }
        }
        private ObjectSet<WORKPROC> _WORKPROC;
    }
}
