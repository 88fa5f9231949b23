// Generated: one entity set a table of the user (project) database.
using System.Data.Entity.Core.Objects;

namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class WCUSEREntities
    {
        /// <summary>
        /// Each property creates its ObjectSet on first read through CreateObjectSet with the
        /// entity set name, resolved against this context's default container. It caches the set in
        /// the paired field, so later reads on this context return the same instance.
        /// </summary>
        public ObjectSet<DOCU> DOCU
        {
            // EF resolves the literal, not the property name. It must equal the entity set name in
            // the model, or CreateObjectSet throws on this first read rather than when the context
            // is constructed.
            get { return _DOCU ?? (_DOCU = CreateObjectSet<DOCU>("DOCU")); }
        }
        /// <summary>
        /// Null until DOCU is first read. Nothing resets it, so the set lives as long as the
        /// context and is bound to it.
        /// </summary>
        private ObjectSet<DOCU> _DOCU;

        public ObjectSet<DOCUX> DOCUX
        {
            get { return _DOCUX ?? (_DOCUX = CreateObjectSet<DOCUX>("DOCUX")); }
        }
        private ObjectSet<DOCUX> _DOCUX;

        public ObjectSet<GEOAREA> GEOAREA
        {
            get { return _GEOAREA ?? (_GEOAREA = CreateObjectSet<GEOAREA>("GEOAREA")); }
        }
        private ObjectSet<GEOAREA> _GEOAREA;

        /// <summary>
        /// Reading a set runs no query. The database is hit only when a LINQ or Entity SQL query
        /// built on it is enumerated, and each enumeration queries again.
        /// </summary>
        public ObjectSet<GEOAREAASSET> GEOAREAASSET
        {
            get { return _GEOAREAASSET ?? (_GEOAREAASSET = CreateObjectSet<GEOAREAASSET>("GEOAREAASSET")); }
        }
        private ObjectSet<GEOAREAASSET> _GEOAREAASSET;

        public ObjectSet<GEOOBJ> GEOOBJ
        {
            get { return _GEOOBJ ?? (_GEOOBJ = CreateObjectSet<GEOOBJ>("GEOOBJ")); }
        }
        private ObjectSet<GEOOBJ> _GEOOBJ;

        public ObjectSet<GEOOBJX> GEOOBJX
        {
            get { return _GEOOBJX ?? (_GEOOBJX = CreateObjectSet<GEOOBJX>("GEOOBJX")); }
        }
        private ObjectSet<GEOOBJX> _GEOOBJX;

        /// <summary>
        /// Where, OrderBy and similar calls on JOB build new queries and leave the cached set
        /// unchanged, so one caller's filter never affects another's reads of the property.
        /// </summary>
        public ObjectSet<JOB> JOB
        {
            get { return _JOB ?? (_JOB = CreateObjectSet<JOB>("JOB")); }
        }
        private ObjectSet<JOB> _JOB;

        public ObjectSet<JOBGPX> JOBGPX
        {
            get { return _JOBGPX ?? (_JOBGPX = CreateObjectSet<JOBGPX>("JOBGPX")); }
        }
        private ObjectSet<JOBGPX> _JOBGPX;

        /// <summary>
        /// Changing MergeOption on a cached set changes it for every later query through that
        /// property on this context, since all reads share the one ObjectSet.
        /// </summary>
        public ObjectSet<JOBHIST> JOBHIST
        {
            get { return _JOBHIST ?? (_JOBHIST = CreateObjectSet<JOBHIST>("JOBHIST")); }
        }
        private ObjectSet<JOBHIST> _JOBHIST;

        public ObjectSet<JOBINVCOST> JOBINVCOST
        {
            get { return _JOBINVCOST ?? (_JOBINVCOST = CreateObjectSet<JOBINVCOST>("JOBINVCOST")); }
        }
        private ObjectSet<JOBINVCOST> _JOBINVCOST;

        public ObjectSet<JOBINVOICE> JOBINVOICE
        {
            get { return _JOBINVOICE ?? (_JOBINVOICE = CreateObjectSet<JOBINVOICE>("JOBINVOICE")); }
        }
        private ObjectSet<JOBINVOICE> _JOBINVOICE;

        public ObjectSet<JOBINVPOS> JOBINVPOS
        {
            get { return _JOBINVPOS ?? (_JOBINVPOS = CreateObjectSet<JOBINVPOS>("JOBINVPOS")); }
        }
        private ObjectSet<JOBINVPOS> _JOBINVPOS;

        /// <summary>
        /// With the default merge option, a re-query leaves already tracked rows with their
        /// in-memory values. Rows changed in the database elsewhere stay stale until refreshed or
        /// re-read in a new context.
        /// </summary>
        public ObjectSet<JOBOBJX> JOBOBJX
        {
            get { return _JOBOBJX ?? (_JOBOBJX = CreateObjectSet<JOBOBJX>("JOBOBJX")); }
        }
        private ObjectSet<JOBOBJX> _JOBOBJX;

        public ObjectSet<JOBPOS> JOBPOS
        {
            get { return _JOBPOS ?? (_JOBPOS = CreateObjectSet<JOBPOS>("JOBPOS")); }
        }
        private ObjectSet<JOBPOS> _JOBPOS;

        public ObjectSet<JOBPOSATTR> JOBPOSATTR
        {
            get { return _JOBPOSATTR ?? (_JOBPOSATTR = CreateObjectSet<JOBPOSATTR>("JOBPOSATTR")); }
        }
        private ObjectSet<JOBPOSATTR> _JOBPOSATTR;

        /// <summary>
        /// Queries return one object per key. The same row reached through two queries, or through
        /// a set and a navigation property, is the same instance in this context.
        /// </summary>
        public ObjectSet<JOBPOSCOST> JOBPOSCOST
        {
            get { return _JOBPOSCOST ?? (_JOBPOSCOST = CreateObjectSet<JOBPOSCOST>("JOBPOSCOST")); }
        }
        private ObjectSet<JOBPOSCOST> _JOBPOSCOST;

        public ObjectSet<JOBPOSEXT> JOBPOSEXT
        {
            get { return _JOBPOSEXT ?? (_JOBPOSEXT = CreateObjectSet<JOBPOSEXT>("JOBPOSEXT")); }
        }
        private ObjectSet<JOBPOSEXT> _JOBPOSEXT;

        public ObjectSet<JOBPOSMM> JOBPOSMM
        {
            get { return _JOBPOSMM ?? (_JOBPOSMM = CreateObjectSet<JOBPOSMM>("JOBPOSMM")); }
        }
        private ObjectSet<JOBPOSMM> _JOBPOSMM;

        /// <summary>
        /// AddObject marks an entity Added and DeleteObject marks it Deleted. Neither touches the
        /// database until SaveChanges runs on this context.
        /// </summary>
        public ObjectSet<JOBPOSSTAT> JOBPOSSTAT
        {
            get { return _JOBPOSSTAT ?? (_JOBPOSSTAT = CreateObjectSet<JOBPOSSTAT>("JOBPOSSTAT")); }
        }
        private ObjectSet<JOBPOSSTAT> _JOBPOSSTAT;

        public ObjectSet<JOBPROX> JOBPROX
        {
            get { return _JOBPROX ?? (_JOBPROX = CreateObjectSet<JOBPROX>("JOBPROX")); }
        }
        private ObjectSet<JOBPROX> _JOBPROX;

        public ObjectSet<JOBPX> JOBPX
        {
            get { return _JOBPX ?? (_JOBPX = CreateObjectSet<JOBPX>("JOBPX")); }
        }
        private ObjectSet<JOBPX> _JOBPX;

        /// <summary>
        /// Entities added through a set are not returned by queries on that set until saved,
        /// because queries read the database rather than pending state.
        /// </summary>
        public ObjectSet<JOBREPCOST> JOBREPCOST
        {
            get { return _JOBREPCOST ?? (_JOBREPCOST = CreateObjectSet<JOBREPCOST>("JOBREPCOST")); }
        }
        private ObjectSet<JOBREPCOST> _JOBREPCOST;

        public ObjectSet<JOBREPORT> JOBREPORT
        {
            get { return _JOBREPORT ?? (_JOBREPORT = CreateObjectSet<JOBREPORT>("JOBREPORT")); }
        }
        private ObjectSet<JOBREPORT> _JOBREPORT;

        public ObjectSet<JOBREPPOS> JOBREPPOS
        {
            get { return _JOBREPPOS ?? (_JOBREPPOS = CreateObjectSet<JOBREPPOS>("JOBREPPOS")); }
        }
        private ObjectSet<JOBREPPOS> _JOBREPPOS;

        /// <summary>
        /// Attach puts an existing entity into the context as Unchanged. Attaching a second
        /// instance whose key is already tracked throws.
        /// </summary>
        public ObjectSet<JOBREPSTAT> JOBREPSTAT
        {
            get { return _JOBREPSTAT ?? (_JOBREPSTAT = CreateObjectSet<JOBREPSTAT>("JOBREPSTAT")); }
        }
        private ObjectSet<JOBREPSTAT> _JOBREPSTAT;

        public ObjectSet<JOBVAR> JOBVAR
        {
            get { return _JOBVAR ?? (_JOBVAR = CreateObjectSet<JOBVAR>("JOBVAR")); }
        }
        private ObjectSet<JOBVAR> _JOBVAR;

        /// <summary>
        /// DeleteObject on an entity this context doesn't track throws, so attach or query it
        /// first.
        /// </summary>
        public ObjectSet<LOCATION> LOCATION
        {
            get { return _LOCATION ?? (_LOCATION = CreateObjectSet<LOCATION>("LOCATION")); }
        }
        private ObjectSet<LOCATION> _LOCATION;

        public ObjectSet<NODATTR> NODATTR
        {
            get { return _NODATTR ?? (_NODATTR = CreateObjectSet<NODATTR>("NODATTR")); }
        }
        private ObjectSet<NODATTR> _NODATTR;

        public ObjectSet<NODBLDG> NODBLDG
        {
            get { return _NODBLDG ?? (_NODBLDG = CreateObjectSet<NODBLDG>("NODBLDG")); }
        }
        private ObjectSet<NODBLDG> _NODBLDG;

        /// <summary>
        /// SaveChanges(false) in the other partial writes pending changes with
        /// DetectChangesBeforeSave and AcceptAllChangesAfterSave. After it succeeds, Added and
        /// Modified entities become Unchanged and Deleted ones leave the context.
        /// </summary>
        public ObjectSet<NODE> NODE
        {
            get { return _NODE ?? (_NODE = CreateObjectSet<NODE>("NODE")); }
        }
        private ObjectSet<NODE> _NODE;

        public ObjectSet<NODENTRY> NODENTRY
        {
            get { return _NODENTRY ?? (_NODENTRY = CreateObjectSet<NODENTRY>("NODENTRY")); }
        }
        private ObjectSet<NODENTRY> _NODENTRY;

        /// <summary>
        /// NODE_MD has its own set and its own type, declared like any other. A set only queries
        /// and adds entities of its generic argument.
        /// </summary>
        public ObjectSet<NODE_MD> NODE_MD
        {
            get { return _NODE_MD ?? (_NODE_MD = CreateObjectSet<NODE_MD>("NODE_MD")); }
        }
        private ObjectSet<NODE_MD> _NODE_MD;

        public ObjectSet<NODHIST> NODHIST
        {
            get { return _NODHIST ?? (_NODHIST = CreateObjectSet<NODHIST>("NODHIST")); }
        }
        private ObjectSet<NODHIST> _NODHIST;

        public ObjectSet<NODINSP> NODINSP
        {
            get { return _NODINSP ?? (_NODINSP = CreateObjectSet<NODINSP>("NODINSP")); }
        }
        private ObjectSet<NODINSP> _NODINSP;

        /// <summary>
        /// ApplyCurrentValues on a set copies the scalar values of a detached object onto the
        /// tracked entity with the same key, which must already be in this context or the call
        /// throws.
        /// </summary>
        public ObjectSet<NODINSP_MD> NODINSP_MD
        {
            get { return _NODINSP_MD ?? (_NODINSP_MD = CreateObjectSet<NODINSP_MD>("NODINSP_MD")); }
        }
        private ObjectSet<NODINSP_MD> _NODINSP_MD;

        public ObjectSet<NODMES> NODMES
        {
            get { return _NODMES ?? (_NODMES = CreateObjectSet<NODMES>("NODMES")); }
        }
        private ObjectSet<NODMES> _NODMES;

        public ObjectSet<NODMP> NODMP
        {
            get { return _NODMP ?? (_NODMP = CreateObjectSet<NODMP>("NODMP")); }
        }
        private ObjectSet<NODMP> _NODMP;

        /// <summary>
        /// Two WCUSEREntities instances each build their own sets and keep separate object state,
        /// so a change made through one isn't seen by the other's tracked entities.
        /// </summary>
        public ObjectSet<NODOBS> NODOBS
        {
            get { return _NODOBS ?? (_NODOBS = CreateObjectSet<NODOBS>("NODOBS")); }
        }
        private ObjectSet<NODOBS> _NODOBS;

        public ObjectSet<NODOBSMM> NODOBSMM
        {
            get { return _NODOBSMM ?? (_NODOBSMM = CreateObjectSet<NODOBSMM>("NODOBSMM")); }
        }
        private ObjectSet<NODOBSMM> _NODOBSMM;

        public ObjectSet<NODOBSMM_MD> NODOBSMM_MD
        {
            get { return _NODOBSMM_MD ?? (_NODOBSMM_MD = CreateObjectSet<NODOBSMM_MD>("NODOBSMM_MD")); }
        }
        private ObjectSet<NODOBSMM_MD> _NODOBSMM_MD;

        public ObjectSet<NODOBS_MD> NODOBS_MD
        {
            get { return _NODOBS_MD ?? (_NODOBS_MD = CreateObjectSet<NODOBS_MD>("NODOBS_MD")); }
        }
        private ObjectSet<NODOBS_MD> _NODOBS_MD;

        /// <summary>
        /// Using NODPART or any other set after the context is disposed throws
        /// ObjectDisposedException, since every set belongs to the context that created it.
        /// </summary>
        public ObjectSet<NODPART> NODPART
        {
            get { return _NODPART ?? (_NODPART = CreateObjectSet<NODPART>("NODPART")); }
        }
        private ObjectSet<NODPART> _NODPART;

        public ObjectSet<NODPX> NODPX
        {
            get { return _NODPX ?? (_NODPX = CreateObjectSet<NODPX>("NODPX")); }
        }
        private ObjectSet<NODPX> _NODPX;

        public ObjectSet<NODREP> NODREP
        {
            get { return _NODREP ?? (_NODREP = CreateObjectSet<NODREP>("NODREP")); }
        }
        private ObjectSet<NODREP> _NODREP;

        public ObjectSet<NODSOC> NODSOC
        {
            get { return _NODSOC ?? (_NODSOC = CreateObjectSet<NODSOC>("NODSOC")); }
        }
        private ObjectSet<NODSOC> _NODSOC;

        /// <summary>
        /// Declaration order has no effect on behaviour. A new table needs a property and a field
        /// in this same pattern, with the literal equal to the model's entity set name.
        /// </summary>
        public ObjectSet<NODSTAT> NODSTAT
        {
            get { return _NODSTAT ?? (_NODSTAT = CreateObjectSet<NODSTAT>("NODSTAT")); }
        }
        private ObjectSet<NODSTAT> _NODSTAT;

        public ObjectSet<POINT> POINT
        {
            get { return _POINT ?? (_POINT = CreateObjectSet<POINT>("POINT")); }
        }
        private ObjectSet<POINT> _POINT;

        /// <summary>
        /// Reading PROJECT, like reading any of these sets, creates only that set's ObjectSet, so a
        /// context that never touches a table never creates its set or resolves its name.
        /// </summary>
        public ObjectSet<PROJECT> PROJECT
        {
            get { return _PROJECT ?? (_PROJECT = CreateObjectSet<PROJECT>("PROJECT")); }
        }
        private ObjectSet<PROJECT> _PROJECT;

        public ObjectSet<PROJECTPX> PROJECTPX
        {
            get { return _PROJECTPX ?? (_PROJECTPX = CreateObjectSet<PROJECTPX>("PROJECTPX")); }
        }
        private ObjectSet<PROJECTPX> _PROJECTPX;

        public ObjectSet<PROJHIST> PROJHIST
        {
            get { return _PROJHIST ?? (_PROJHIST = CreateObjectSet<PROJHIST>("PROJHIST")); }
        }
        private ObjectSet<PROJHIST> _PROJHIST;

        /// <summary>
        /// Since only the name literal is resolved at run time, a typo there goes unnoticed at
        /// compile time. The compiler checks only the generic argument.
        /// </summary>
        public ObjectSet<SECATTR> SECATTR
        {
            get { return _SECATTR ?? (_SECATTR = CreateObjectSet<SECATTR>("SECATTR")); }
        }
        private ObjectSet<SECATTR> _SECATTR;

        public ObjectSet<SECHIST> SECHIST
        {
            get { return _SECHIST ?? (_SECHIST = CreateObjectSet<SECHIST>("SECHIST")); }
        }
        private ObjectSet<SECHIST> _SECHIST;

        public ObjectSet<SECINSP> SECINSP
        {
            get { return _SECINSP ?? (_SECINSP = CreateObjectSet<SECINSP>("SECINSP")); }
        }
        private ObjectSet<SECINSP> _SECINSP;

        /// <summary>
        /// The generic argument must be the set's element type in the model. CreateObjectSet
        /// rejects a type that doesn't match the named set.
        /// </summary>
        public ObjectSet<SECINSP_MD> SECINSP_MD
        {
            get { return _SECINSP_MD ?? (_SECINSP_MD = CreateObjectSet<SECINSP_MD>("SECINSP_MD")); }
        }
        private ObjectSet<SECINSP_MD> _SECINSP_MD;

        public ObjectSet<SECMES> SECMES
        {
            get { return _SECMES ?? (_SECMES = CreateObjectSet<SECMES>("SECMES")); }
        }
        private ObjectSet<SECMES> _SECMES;

        public ObjectSet<SECMP> SECMP
        {
            get { return _SECMP ?? (_SECMP = CreateObjectSet<SECMP>("SECMP")); }
        }
        private ObjectSet<SECMP> _SECMP;

        /// <summary>
        /// Include on a set builds a new query that loads the named navigation paths with the root
        /// entities. The cached set itself keeps no include path.
        /// </summary>
        public ObjectSet<SECOBS> SECOBS
        {
            get { return _SECOBS ?? (_SECOBS = CreateObjectSet<SECOBS>("SECOBS")); }
        }
        private ObjectSet<SECOBS> _SECOBS;

        public ObjectSet<SECOBSMM> SECOBSMM
        {
            get { return _SECOBSMM ?? (_SECOBSMM = CreateObjectSet<SECOBSMM>("SECOBSMM")); }
        }
        private ObjectSet<SECOBSMM> _SECOBSMM;

        public ObjectSet<SECOBSMM_MD> SECOBSMM_MD
        {
            get { return _SECOBSMM_MD ?? (_SECOBSMM_MD = CreateObjectSet<SECOBSMM_MD>("SECOBSMM_MD")); }
        }
        private ObjectSet<SECOBSMM_MD> _SECOBSMM_MD;

        public ObjectSet<SECOBS_MD> SECOBS_MD
        {
            get { return _SECOBS_MD ?? (_SECOBS_MD = CreateObjectSet<SECOBS_MD>("SECOBS_MD")); }
        }
        private ObjectSet<SECOBS_MD> _SECOBS_MD;

        public ObjectSet<SECPX> SECPX
        {
            get { return _SECPX ?? (_SECPX = CreateObjectSet<SECPX>("SECPX")); }
        }
        private ObjectSet<SECPX> _SECPX;

        /// <summary>
        /// ObjectSet implements IQueryable, so LINQ operators that can't be translated to SQL fail
        /// when the query is enumerated, not when it is composed.
        /// </summary>
        public ObjectSet<SECREP> SECREP
        {
            get { return _SECREP ?? (_SECREP = CreateObjectSet<SECREP>("SECREP")); }
        }
        private ObjectSet<SECREP> _SECREP;

        public ObjectSet<SECSOC> SECSOC
        {
            get { return _SECSOC ?? (_SECSOC = CreateObjectSet<SECSOC>("SECSOC")); }
        }
        private ObjectSet<SECSOC> _SECSOC;

        public ObjectSet<SECSTAT> SECSTAT
        {
            get { return _SECSTAT ?? (_SECSTAT = CreateObjectSet<SECSTAT>("SECSTAT")); }
        }
        private ObjectSet<SECSTAT> _SECSTAT;

        /// <summary>
        /// First, Single and similar operators on a set run a query at once, and Single throws when
        /// zero rows or several rows match.
        /// </summary>
        public ObjectSet<SECTION> SECTION
        {
            get { return _SECTION ?? (_SECTION = CreateObjectSet<SECTION>("SECTION")); }
        }
        private ObjectSet<SECTION> _SECTION;

        public ObjectSet<SECTION_MD> SECTION_MD
        {
            get { return _SECTION_MD ?? (_SECTION_MD = CreateObjectSet<SECTION_MD>("SECTION_MD")); }
        }
        private ObjectSet<SECTION_MD> _SECTION_MD;

        /// <summary>
        /// Count and Any on a set run a server-side query and don't load entities into the context.
        /// </summary>
        public ObjectSet<TAPX> TAPX
        {
            get { return _TAPX ?? (_TAPX = CreateObjectSet<TAPX>("TAPX")); }
        }
        private ObjectSet<TAPX> _TAPX;

        public ObjectSet<TECHASST> TECHASST
        {
            get { return _TECHASST ?? (_TECHASST = CreateObjectSet<TECHASST>("TECHASST")); }
        }
        private ObjectSet<TECHASST> _TECHASST;

        /// <summary>
        /// Detach on a set removes an entity from this context without deleting its row, and later
        /// edits to that object aren't saved.
        /// </summary>
        public ObjectSet<USRCLASS> USRCLASS
        {
            get { return _USRCLASS ?? (_USRCLASS = CreateObjectSet<USRCLASS>("USRCLASS")); }
        }
        private ObjectSet<USRCLASS> _USRCLASS;

        public ObjectSet<USRCOL> USRCOL
        {
            get { return _USRCOL ?? (_USRCOL = CreateObjectSet<USRCOL>("USRCOL")); }
        }
        private ObjectSet<USRCOL> _USRCOL;

        public ObjectSet<USRCOLCOND> USRCOLCOND
        {
            get { return _USRCOLCOND ?? (_USRCOLCOND = CreateObjectSet<USRCOLCOND>("USRCOLCOND")); }
        }
        private ObjectSet<USRCOLCOND> _USRCOLCOND;

        public ObjectSet<USRCOLEXT> USRCOLEXT
        {
            get { return _USRCOLEXT ?? (_USRCOLEXT = CreateObjectSet<USRCOLEXT>("USRCOLEXT")); }
        }
        private ObjectSet<USRCOLEXT> _USRCOLEXT;

        /// <summary>
        /// MergeOption.NoTracking on a query built from a set returns objects this context doesn't
        /// track, so edits to them aren't saved unless they are attached.
        /// </summary>
        public ObjectSet<USRLIST> USRLIST
        {
            get { return _USRLIST ?? (_USRLIST = CreateObjectSet<USRLIST>("USRLIST")); }
        }
        private ObjectSet<USRLIST> _USRLIST;

        public ObjectSet<USRLOG> USRLOG
        {
            get { return _USRLOG ?? (_USRLOG = CreateObjectSet<USRLOG>("USRLOG")); }
        }
        private ObjectSet<USRLOG> _USRLOG;

        public ObjectSet<USRSYMBOL> USRSYMBOL
        {
            get { return _USRSYMBOL ?? (_USRSYMBOL = CreateObjectSet<USRSYMBOL>("USRSYMBOL")); }
        }
        private ObjectSet<USRSYMBOL> _USRSYMBOL;

        public ObjectSet<USRTPL> USRTPL
        {
            get { return _USRTPL ?? (_USRTPL = CreateObjectSet<USRTPL>("USRTPL")); }
        }
        private ObjectSet<USRTPL> _USRTPL;

        /// <summary>
        /// Rows of this set are the USRTRASH entities keyed by T_PK. T_UndoPoint and T_Record_REF
        /// are value types, so each added row sends a value for them even if they were never
        /// assigned.
        /// </summary>
        public ObjectSet<USRTRASH> USRTRASH
        {
            get { return _USRTRASH ?? (_USRTRASH = CreateObjectSet<USRTRASH>("USRTRASH")); }
        }
        private ObjectSet<USRTRASH> _USRTRASH;

        /// <summary>
        /// USRVAR entities come back keyed by VAR_PK. Because VAR_SortOrder is int?, ordering a
        /// query by it places null entries wherever the database sorts nulls.
        /// </summary>
        public ObjectSet<USRVAR> USRVAR
        {
            get { return _USRVAR ?? (_USRVAR = CreateObjectSet<USRVAR>("USRVAR")); }
        }
        private ObjectSet<USRVAR> _USRVAR;

        /// <summary>
        /// USRVER entities are identified by VER_PK only, so two rows with the same VER_GUID are
        /// still distinct objects in this context.
        /// </summary>
        public ObjectSet<USRVER> USRVER
        {
            get { return _USRVER ?? (_USRVER = CreateObjectSet<USRVER>("USRVER")); }
        }
        private ObjectSet<USRVER> _USRVER;
    }
}
