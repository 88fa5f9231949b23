using System;
using System.Collections.Generic;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Writing shapes one by one into a new layer, merging the shapes of another layer and
    ///   dropping unsaved shapes. The kernel layer keeps its shapes in memory, so a direct write
    ///   builds the layer, collects the shapes and saves them when finalized.
    /// </summary>
    public partial class DRAROVEL_LayerVector
    {
        public virtual void InitializeDirectWrite( string _path, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type, DRAROVEL_DimensionType _dim )
        {
            Build( _path, _extent, _type, _dim );
        }

        /// <summary>
        ///   Adds a copy of _shape (geometry and the values of the fields this layer has).
        /// </summary>
        public virtual void WriteShapeDirect( DRAROVEL_Shape _shape )
        {
            copyShape( _shape, _shape.Layer );
        }

        public virtual void FinalizeDirectWrite()
        {
            SaveData();
        }

        /// <summary>
        ///   Adds to this layer copies of the shapes of _layer selected as by Loop (and of _type
        ///   unless Unknown), clipped to _extent when _truncated. Fields of _layer this layer lacks
        ///   are added first unless _restrict.
        /// </summary>
        public void MergeLayer( DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type,
                                string _scope, bool _truncated, bool _restrict )
        {
            if ( _layer == null || _layer == this ) return;
            if ( !_restrict ) ImportStructure( _layer );
            var src = new List<DRAROVEL_Shape>();
            foreach ( DRAROVEL_Shape shp in _layer.Loop( __Global.GisCommonExtent( _layer.Extent, _extent ), _scope, null, "" ) )
                src.Add( shp );
            foreach ( var shp in src )
            {
                var ex = shp.PrepareExportShape( CS, _extent, _truncated, true );
                if ( ex == null || ( _type != DRAROVEL_ShapeType.Unknown && ex.ShapeType != _type ) ) continue;
                copyShape( ex, _layer );
            }
        }

        /// <summary>
        ///   Drops the unsaved shapes. The kernel keeps no edit list apart from Items (a file layer
        ///   reads its file into Items when opened), so all shapes in memory go.
        /// </summary>
        public virtual void RevertShapes()
        {
            FItems.Clear();
            FIsModified = false;
        }

        private void copyShape( DRAROVEL_Shape _shape, DRAROVEL_LayerVector _from )
        {
            var nshp = CreateShape( _shape.ShapeType, _shape.Dimension );
            nshp.Lock( DRAROVEL_Lock.Projection );
            for ( int p = 0; p < _shape.GetNumParts(); p++ )
            {
                nshp.AddPart();
                for ( int i = 0; i < _shape.GetPartSize( p ); i++ ) nshp.AddPoint3D( _shape.GetPoint3D( p, i ) );
            }
            nshp.Unlock();
            if ( _from == null ) return;
            foreach ( var f in _from.FFields )
                if ( !f.Deleted && FindField( f.NewName ) >= 0 )
                {
                    object v = _shape.GetFieldEx( f.NewName );
                    if ( v != null && !( v is DBNull ) ) nshp.SetField( f.NewName, v );
                }
        }
    }
}
