/*
 * A GeoPackage layer backed by SQLite. The constructor gives each layer its own DRAROVEL_DbSqlite
 * in oGisDb. Build and PreRecognize pass their work to that database object with the "Gpkg" tag,
 * and doDestroy frees it before the base teardown runs. The nested MetaClass holds a single shared
 * instance returned by GetMetaClass, and can create new layers.
 */
using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    public class
    DRAROVEL_LayerSqlGpkgSqlite : LorlaRel.NDK.DRAROVEL_LayerSqlGpkgAbstract
    {
        protected internal override
    void doDestroy()
        {
            // FreeObject takes a ref object, so the field is copied to a local, freed, and the
            // result is written back into oGisDb.
            object db = oGisDb;
            __Global.FreeObject(ref db);
            oGisDb = (DRAROVEL_DbAbstract)db;
            // Base teardown runs only after the database object has been released.
            base.doDestroy();
        }

        public class MetaClass : LorlaRel.NDK.DRAROVEL_LayerSqlGpkgAbstract.MetaClass
        {
            public static readonly LorlaRel.NDK.DRAROVEL_LayerSqlGpkgSqlite.MetaClass Instance;
            static MetaClass()
            {
                dz.M7xdy9o0nyDgeRAAAy();
                Internal.gSk.t6mT();
                // Created once by the static constructor; every GetMetaClass call returns this
                // same object.
                Instance = new MetaClass();
            }
            protected internal MetaClass()
            {
                dz.M7xdy9o0nyDgeRAAAy();
                Internal.gSk.t6mT();

            }
            public override System.Type ActualType()
            {
                return typeof(LorlaRel.NDK.DRAROVEL_LayerSqlGpkgSqlite);
            }

            public override object @new()
            {
                // Each new layer gets its own DRAROVEL_DbSqlite from the constructor.
                return new DRAROVEL_LayerSqlGpkgSqlite();
            }
        }

        public
    DRAROVEL_LayerSqlGpkgSqlite()
        {
            dz.M7xdy9o0nyDgeRAAAy();
            Internal.gSk.t6mT();

            oGisDb = new DRAROVEL_DbSqlite();
        }

        public override
    void Build(string _path, LorlaRel.NDK.DRAROVEL_Extent _extent, LorlaRel.NDK.DRAROVEL_ShapeType _type, LorlaRel.NDK.DRAROVEL_DimensionType _dim)
        {
            try
            {
                oGisDb.sqlBuild(_path, _extent, _type, "Gpkg", this.Name);
            }
            finally
            {
                // Runs in finally, so base.Build still runs if sqlBuild throws; _dim goes only to
                // the base call.
                base.Build(_path, _extent, _type, _dim);
            }
        }

        public override
    bool PreRecognize(string _path, ref string _new_path)
        {
            // _new_path is never assigned here, so callers get back whatever they passed in.
            var IOResult_DISCARD = oGisDb.PreRecognize(
                _path, "Gpkg", 3
            );
            return IOResult_DISCARD;
        }

        public override LorlaRel.NDK.DRAROVEL_Layer.MetaClass GetMetaClass()
        {
            return DRAROVEL_LayerSqlGpkgSqlite.MetaClass.Instance;
        }
    }
}
