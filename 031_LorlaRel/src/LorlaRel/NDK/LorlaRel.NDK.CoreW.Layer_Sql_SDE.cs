/*===============================================================================
DRAROVEL_LayerSqlSdeAbstract
===============================================================================*/
/*!
    \file
*/
namespace LorlaRel.NDK
{
    #region DRAROVEL_LayerSqlSdeAbstract

    /// <summary>
    ///   Abstract vector layer for SDE database.
    /// </summary>
    /// <remarks>
    ///   <note>
    ///     This class is not supposed to be instanced. It only provides base
    ///     implementation for child classes.
    ///   </note>
    /// </remarks>
    public abstract partial class DRAROVEL_LayerSqlSdeAbstract : DRAROVEL_LayerVectorSqlAbstract
	{
        #region protected methods

        /// <summary>
        /// Executes cursor first. Used internally.
        /// </summary>
        /// <param name="_cursor">
        ///   cursor associated with this enumeration
        /// </param>
        /// <param name="_viewerCS">
        ///   if true then use viewer coordinate system;
        ///   if false then use layer coordinate system
        /// </param>
        /// <param name="_extent">
        ///   extent to enumerate; if null then entire layer
        /// </param>
        /// <param name="_query">
        ///   restrict query; if null then all shapes in extent will be enumerated
        /// </param>
        /// <param name="_shape">
        ///   selection shape; if null then ignored
        /// </param>
        /// <param name="_de9im">
        ///   DE-9IM mask requesting the desired spatial filtering; if null then ignored
        /// </param>
        /// <param name="_skipDeleted">
        ///   shall deleted values be skipped
        /// </param>
        protected internal override void cursorFirst( int    _cursor,
                                                      bool   _viewerCS,
                                                      DRAROVEL_Extent _extent,
                                                      string _query,
                                                      DRAROVEL_Shape _shape,
                                                      string _de9im,
                                                      bool   _skipDeleted
                                                    )
        {
            // Query pieces are built in these locals. scmd holds the ORDER BY clause or an empty
            // string, and ssrid the STGeomFromWKB expression for the selection shape. fmask is the
            // DE-9IM mask padded to nine characters. wqry is the spatial predicate: an STRelate
            // test, OR-joined grid-cell conditions or an SDO_RELATE test. oqry is the attribute
            // query after macro expansion. Each piece is pasted into a command template fetched
            // from getCmd by index.
            string  scmd ;
            string  ssrid  ;
            string  fmask  ;
            string  wqry   ;
            string  oqry   ;
            // l1..l4 first receive grid cell numbers for XMin, XMax, YMin and YMax. For storage
            // other than St geometry, geography and geometry they end up holding the extent scaled
            // by scaleXY, and those values go to the templates that take four numbers. On every
            // other path they stay zero.
            long    l1, l2, l3, l4 ;
            int     i ;
            // SearchContext carries the selection shape, this layer as ph and, later, the working
            // extent in ex. When SDO commands are formatted it is passed by ref to KDbm, ODb3,
            // LDb7, KDbk, fDbF and xDb1.
            SearchContext context = new SearchContext();
            context._shape = _shape ;
            context.ph = this ;

            // wqry and ssrid start as null. Only the geometry/geography, grid and SDO branches
            // assign them. The branches that test wqry use IsStringEmpty rather than a comparison
            // with a literal.
            wqry =  null ;
            ssrid =  null ;

            // lockThread is paired with unlockThread in the outer finally block, so the lock is
            // released on the early return for a no-world extent, on normal completion and after a
            // swallowed exception. cursorNext, called near the end, calls lockThread itself while
            // this call still holds the lock.
            lockThread() ;
            try
            {
                // CodePage and JoinCodePage are copied into iCodePage and iJoinCodePage, and
                // iCodePage also into oGisDb, before any query is built. Each enumeration
                // therefore starts with the values the properties hold at that moment.
                iCodePage = CodePage;
                iJoinCodePage = JoinCodePage;
                oGisDb.iCodePage = iCodePage;
                // currShape is cleared first. If the method returns early or fails before
                // cursorNext runs, cursorShape then answers from base.cursorShape instead of a
                // shape left over from an earlier enumeration.
                cursorSql[ _cursor ].currShape = null;
                // An extent for which GisIsNoWorld is true ends the call here. No query is opened,
                // and neither cursorFirstInternal nor prepareCandidates runs.
                if ( __Global.GisIsNoWorld( _extent ) )
                    return ;

                // Any exception during query building, opening or the first cursorNext is caught
                // below and turns into isEof = true. Callers therefore see an empty enumeration
                // rather than an exception.
                try
                {
                    // cursorFirstInternal runs with the caller's arguments before anything reads
                    // cursorState[_cursor]. The code below takes curQuery, curExtent and
                    // curRawExtent from that state, and cursorNext later takes curSkipDeleted,
                    // curShape and curRelShape from it.
                    cursorFirstInternal( _cursor, _viewerCS, _extent, _query,
                                         context._shape, _de9im, _skipDeleted
                                       );
                    // prepareCandidates is called for this cursor before the query opens.
                    // cursorNext draws on the same cursor through nextCandidate once the SQL rows
                    // run out, and it calls removeCandidate for every shape it reaches. The
                    // candidates are thus a second source of shapes beside the query rows.
                    prepareCandidates(_cursor);

                    // The attribute query is expanded with ExpandSQLMacros against
                    // FSQLDialectList. Every GIS_UID token is then replaced with getCmdGEOUID(1),
                    // the same text used for the default ORDER BY below.
                    oqry = __Global.ExpandSQLMacros( cursorState[ _cursor ].curQuery, FSQLDialectList );
                    oqry = __Global.ReplaceSQLToken( oqry, "GIS_UID", getCmdGEOUID( 1 ) );
                    // fullSearch becomes the TestSQLTokens result for the expanded query against
                    // this newline-separated list of GIS_ pseudo-columns. When fullSearch is set,
                    // the query is opened with the templates that carry no oqry, so the attribute
                    // filter is not sent to the database. cursorNext then applies isInScope to
                    // every row instead.
                    cursorSql[ _cursor ].fullSearch = __Global.TestSQLTokens( oqry, "GIS_UID\r\n"            +
                                                                                    "GIS_SELECTED\r\n"        +
                                                                                    "GIS_AREA\r\n"            +
                                                                                    "GIS_LENGTH\r\n"          +
                                                                                    "GIS_COORD_Z\r\n"         +
                                                                                    "GIS_COORD_M\r\n"         +
                                                                                    "GIS_NOW\r\n"             +
                                                                                    "GIS_MIN_X\r\n"           +
                                                                                    "GIS_MIN_Y\r\n"           +
                                                                                    "GIS_MIN_Z\r\n"           +
                                                                                    "GIS_MIN_M\r\n"           +
                                                                                    "GIS_MAX_X\r\n"           +
                                                                                    "GIS_MAX_Y\r\n"           +
                                                                                    "GIS_MAX_Z\r\n"           +
                                                                                    "GIS_MAX_M\r\n"           +
                                                                                    "GIS_CENTER_X\r\n"        +
                                                                                    "GIS_CENTER_Y\r\n"        +
                                                                                    "GIS_CENTER_Z\r\n"        +
                                                                                    "GIS_CENTER_M\r\n"        +
                                                                                    "GIS_CENTROID_X\r\n"      +
                                                                                    "GIS_CENTROID_Y\r\n"      +
                                                                                    "GIS_NUM_PARTS\r\n"       +
                                                                                    "GIS_NUM_POINTS\r\n"      +
                                                                                    "GIS_AGGREGATED_COUNT\r\n"+
                                                                                    "GIS_AGGREGATED_VALUE\r\n"+
                                                                                    "GIS_SHAPE_TYPE\r\n"      +
                                                                                    "GIS_VIEWER_SCALE\r\n"    +
                                                                                    "GIS_VIEWER_LEVEL"         
                                                                                  );
                    // Any occurrence of 'db.' in the expanded query also forces fullSearch. The
                    // effect is the same: the templates without oqry are used and rows are checked
                    // by isInScope in cursorNext.
                    if ( LorlaRel.RTL.__Global.Pos("db.", oqry) >= 0)
                        cursorSql[ _cursor ].fullSearch = true ;

                    // A null JoinPrimary is turned into an empty string, so the IsStringEmpty and
                    // CompareText calls below always receive a string.
                    if ( JoinPrimary == null )
                        JoinPrimary = "";

                    // Three orderings are possible. There is no ORDER BY while the viewer paints
                    // with an empty join key, for storage other than St geometry, and with the
                    // join key not disabled. ORDER BY getCmdGEOUID(1) is used when the join key is
                    // disabled, empty, or equal to GIS_UID or either getCmdGEOUID form; the
                    // ternary sends a disabled join key straight to this case. Otherwise ORDER BY
                    // JoinPrimary is used. Example: JoinPrimary 'OWNER', joins enabled, no
                    // painting gives 'ORDER BY OWNER'.
                    if (
                         (Viewer != null) && Viewer.Ref.InPaint &&
                         LorlaRel.RTL.__Global.IsStringEmpty(JoinPrimary) &&
                         (!storTypeIsStGeometry()) &&
                         (!cursorSql[ _cursor ].disableJoinPrimary)
                       )
                        scmd = "";
                    else if (
                         (
                           (
                             (!cursorSql[ _cursor ].disableJoinPrimary) ?
                             LorlaRel.RTL.__Global.IsStringEmpty(JoinPrimary) :
                             true
                           )
                           ||
                           (LorlaRel.RTL.__Global.CompareText(JoinPrimary, "GIS_UID") == 0) ||
                           (LorlaRel.RTL.__Global.CompareText(JoinPrimary, getCmdGEOUID(0)) == 0)
                         ) ||
                         (LorlaRel.RTL.__Global.CompareText(JoinPrimary, getCmdGEOUID(1)) == 0)
                        )
                        scmd = LorlaRel.RTL.__Global.Format("ORDER BY %s", getCmdGEOUID(1));
                    else
                        scmd = LorlaRel.RTL.__Global.Format("ORDER BY %s", JoinPrimary);
                    // l1..l4 are zeroed, so paths that never compute grid cells still format
                    // defined numbers.
                    l1 = 0;
                    l2 = 0;
                    l3 = 0;
                    l4 = 0;
                    // Only geometry and geography storage builds an STRelate predicate here. Other
                    // storage types leave wqry null until the grid or SDO code further down.
                    if (
                         storTypeIsGeometry() || storTypeIsGeography()
                       )
                    {
                        // The relation test needs both a selection shape and a non-empty mask.
                        // Without either one, the three strings are set to empty and the templates
                        // without a relation predicate are chosen later.
                        if (
                             (context._shape != null) &&
                             (!LorlaRel.RTL.__Global.IsStringEmpty(_de9im))
                           )
                        {
                            // The selection shape is exported as hex WKB and embedded as a 0x
                            // literal in a layerConfig-prefixed STGeomFromWKB call with the
                            // layer's csId. The shape thus travels inside the SQL text itself.
                            ssrid = LorlaRel.RTL.__Global.Format( "%s::STGeomFromWKB(0x%s,%d)",
                                                     layerConfig,
                                                     DRAROVEL_GeometryFactory.GisExportWKB2Hex(context._shape),
                                                     csId
                                                   );
                            fmask = _de9im;
                            // Pads the DE-9IM mask on the right with '*'. The loop runs 9 minus
                            // the mask length times and adds nothing when that count is not
                            // positive.
                            for (i = 0; i < 9 - _de9im.Length; i++)
                                fmask += "*";
                            // Example: _de9im 'T*F' becomes fmask 'T*F******'. wqry is then '
                            // <getCmdGEOMETRY()>.STRelate(<ssrid>,'T*F******')=1 ', with a space
                            // at each end.
                            wqry = LorlaRel.RTL.__Global.Format( " %s.STRelate(%s,'%s')=1 ",
                                                    getCmdGEOMETRY(),
                                                    ssrid,
                                                    fmask
                                                  );
                        }
                        else
                        {
                            // Empty rather than null values make the later IsStringEmpty(wqry)
                            // tests pick the templates without a relation predicate. These are 74,
                            // 76, 78 or 80, depending on the branch.
                            ssrid = "";
                            fmask = "";
                            wqry = "";
                        }
                    }
                    // && binds tighter than ||, so the whole-table path is taken in two cases. One
                    // is when idxGridSize1 is not positive and the storage is none of SDO,
                    // geometry or geography. The other is whenever curRawExtent is the whole
                    // world. Every other case restricts the query to the cursor extent in the else
                    // branch. Example: geometry storage with a raw extent smaller than the world
                    // goes to the else branch even when idxGridSize1 is zero.
                    if (
                         (idxGridSize1 <= 0) &&
                         !(
                          (storTypeIsSdoGeometry()) ||
                          (storTypeIsGeometry()  ) ||
                          (storTypeIsGeography() )
                         )

                         ||
                         __Global.GisIsWholeWorld( this.cursorState[ _cursor ].curRawExtent )
                       )
                    {
                        // An empty attribute query and a fullSearch both select templates that
                        // take no oqry. The else branch passes oqry into the SQL so the database
                        // filters on it.
                        if (
                             LorlaRel.RTL.__Global.IsStringEmpty(oqry) || (cursorSql[ _cursor ].fullSearch)
                           )
                        {
                            // memGID is reset to zero before each of the four query-opening blocks
                            // in this method.
                            memGID = 0 ;
                            // Geometry and geography use template 73 or 74 with TableFeatures,
                            // adding wqry only when the STRelate predicate was built. SDO uses 67
                            // and St geometry uses 68, both with columnsNames, castGeometry and
                            // TableGeometry. Any other storage uses 69 with ViewFeatures,
                            // TableGeometry and nameColumnFeaJoin. scmd is always the last
                            // argument.
                            if (
                                 storTypeIsGeometry() || storTypeIsGeography()
                               )
                            {
                                if (!LorlaRel.RTL.__Global.IsStringEmpty(wqry))
                                    oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 73 ), TableFeatures,
                                                                                       wqry,
                                                                                       scmd
                                                                        ),
                                                         _cursor
                                                       );
                                else
                                    oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 74 ), TableFeatures,
                                                                                       scmd
                                                                        ),
                                                         _cursor
                                                       );
                            }
                            else if (storTypeIsSdoGeometry())
                                oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 67 ), columnsNames,
                                                                                   castGeometry,
                                                                                   TableGeometry,
                                                                                   scmd
                                                                    ),
                                                     _cursor
                                                   );
                            else if (storTypeIsStGeometry())
                                oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 68 ), columnsNames,
                                                                                   castGeometry,
                                                                                   TableGeometry,
                                                                                   scmd
                                                                    ),
                                                     _cursor
                                                   );
                            else
                                oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 69 ), ViewFeatures,
                                                                                   TableGeometry,
                                                                                   nameColumnFeaJoin,
                                                                                   scmd
                                                                    ),
                                                     _cursor
                                                   );
                        }
                        else
                        {
                            // The layout matches the block above, with oqry inserted into each
                            // template. The choices are 75 or 76 for geometry and geography, 70
                            // for SDO, 71 for St geometry and 72 for other storage.
                            memGID = 0 ;
                            if (
                                 storTypeIsGeometry() || storTypeIsGeography()
                               )
                            {
                                if (!LorlaRel.RTL.__Global.IsStringEmpty(wqry))
                                    oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 75 ), TableFeatures,
                                                                                       oqry,
                                                                                       wqry,
                                                                                       scmd
                                                                        ),
                                                         _cursor
                                                       );
                                else
                                    oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 76 ), TableFeatures,
                                                                                       oqry,
                                                                                       scmd
                                                                        ),
                                                         _cursor
                                                       );
                            }
                            else if (storTypeIsSdoGeometry())
                                oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 70 ), columnsNames,
                                                                                   castGeometry,
                                                                                   TableGeometry,
                                                                                   oqry,
                                                                                   scmd
                                                                    ),
                                                     _cursor
                                                   );
                            else if (storTypeIsStGeometry())
                                oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 71 ), columnsNames,
                                                                                   castGeometry,
                                                                                   TableGeometry,
                                                                                   oqry,
                                                                                   scmd
                                                                    ),
                                                     _cursor
                                                   );
                            else
                                oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 72 ), ViewFeatures,
                                                                                   TableGeometry,
                                                                                   oqry,
                                                                                   nameColumnFeaJoin,
                                                                                   scmd
                                                                    ),
                                                     _cursor
                                                   );
                        }
                    }
                    else
                    {
                        // Storage other than St geometry, geography and geometry takes the grid
                        // branch, and that includes SDO. The three listed types instead clamp the
                        // cursor extent to the layer extent in the else branch.
                        if (
                             !( storTypeIsStGeometry() || storTypeIsGeography()
                                ||
                                storTypeIsGeometry() )
                           )
                        {
                            // context.ex becomes the GisCommonExtent result for the cursor extent
                            // and a box from -1e37 to 1e37 on both axes. All grid numbers and
                            // scaled coordinates below are derived from it.
                            context.ex = __Global.GisCommonExtent( cursorState[ _cursor ].curExtent,
                                                                   __Global.GisExtent( -1e+37 , -1e+37 ,
                                                                                        1e+37 ,  1e+37
                                                                   )
                                                                 );
                            // Each grid level with a positive size adds one condition from
                            // template 153. The first level passes an empty prefix and later
                            // levels pass 'OR', so wqry grows into a disjunction over the levels
                            // present.
                            if ( idxGridSize1 > 0 )
                            {
                                // Example: XMin 1050, falseX 50 and idxGridSize1 100 give (1050 -
                                // 50) / 100 = 10, so l1 = 10. The four values are the first-level
                                // cell numbers of the extent edges along X and Y.
                                l1 = (LorlaRel.RTL.__Global.TruncS( ( context.ex.XMin - falseX ) / idxGridSize1 ));
                                l2 = (LorlaRel.RTL.__Global.TruncS( ( context.ex.XMax - falseX ) / idxGridSize1 ));
                                l3 = (LorlaRel.RTL.__Global.TruncS( ( context.ex.YMin - falseY ) / idxGridSize1 ));
                                l4 = (LorlaRel.RTL.__Global.TruncS( ( context.ex.YMax - falseY ) / idxGridSize1 ));
            				    wqry = LorlaRel.RTL.__Global.Format( getCmd( 153 ), "" , l1, l2, l3, l4);
                            }

                            // The second level computes cells the same way with idxGridSize2 and
                            // adds 16777216 to each. With XMin 1050, falseX 50 and idxGridSize2
                            // 1000, l1 = 1 + 16777216 = 16777217.
                            if ( idxGridSize2 > 0 )
                            {
                                l1 = LorlaRel.RTL.__Global.TruncS( ( context.ex.XMin - falseX ) / idxGridSize2 ) + 16777216;
                                l2 = LorlaRel.RTL.__Global.TruncS( ( context.ex.XMax - falseX ) / idxGridSize2 ) + 16777216;
                                l3 = LorlaRel.RTL.__Global.TruncS( ( context.ex.YMin - falseY ) / idxGridSize2 ) + 16777216;
                                l4 = LorlaRel.RTL.__Global.TruncS( ( context.ex.YMax - falseY ) / idxGridSize2 ) + 16777216;
                                // += keeps the earlier condition and appends this one with its
                                // 'OR' prefix. l1..l4 are reused, so each level's numbers survive
                                // only inside the text of wqry.
                                wqry += LorlaRel.RTL.__Global.Format( getCmd( 153 ), "OR", l1, l2, l3, l4);
                            }
                            // The third level adds 33554432 instead. With XMin 1050, falseX 50 and
                            // idxGridSize3 10000, TruncS(0.1) is 0 and l1 = 33554432.
                            if ( idxGridSize3 > 0 )
                            {
                                l1 = LorlaRel.RTL.__Global.TruncS( ( context.ex.XMin - falseX ) / idxGridSize3 ) + 33554432;
                                l2 = LorlaRel.RTL.__Global.TruncS( ( context.ex.XMax - falseX ) / idxGridSize3 ) + 33554432;
                                l3 = LorlaRel.RTL.__Global.TruncS( ( context.ex.YMin - falseY ) / idxGridSize3 ) + 33554432;
                                l4 = LorlaRel.RTL.__Global.TruncS( ( context.ex.YMax - falseY ) / idxGridSize3 ) + 33554432;
                                wqry += LorlaRel.RTL.__Global.Format( getCmd( 153 ), "OR", l1, l2, l3, l4);
                            }

                            // Once the grid conditions are in wqry, l1..l4 are overwritten with
                            // the extent scaled by scaleXY. These scaled values, not the cell
                            // numbers, are what template 59 or 65 receives. Example: XMin 1050,
                            // falseX 50 and scaleXY 1000 give l1 = 1000000.
                            l1 = LorlaRel.RTL.__Global.TruncS( ( context.ex.XMin - falseX ) * scaleXY );
                            l2 = LorlaRel.RTL.__Global.TruncS( ( context.ex.XMax - falseX ) * scaleXY );
                            l3 = LorlaRel.RTL.__Global.TruncS( ( context.ex.YMin - falseY ) * scaleXY );
                            l4 = LorlaRel.RTL.__Global.TruncS( ( context.ex.YMax - falseY ) * scaleXY );
                        }
                        else
                        {
                            // Geometry, geography and St geometry clamp each side of the cursor
                            // extent to the layer Extent separately. Example: a cursor XMin of
                            // -500 with Extent.XMin 0 gives context.ex.XMin = 0. A cursor XMax of
                            // 200 inside a layer XMax of 1000 stays 200.
                            if ( (cursorState[ _cursor ].curExtent.XMin < Extent.XMin) )
                                context.ex.XMin = Extent.XMin  ;
                            else
                                context.ex.XMin = cursorState[ _cursor ].curExtent.XMin ;
                            if ( (cursorState[ _cursor ].curExtent.XMax > Extent.XMax) )
                                context.ex.XMax = Extent.XMax  ;
                            else
                                context.ex.XMax = cursorState[ _cursor ].curExtent.XMax ;
                            if ( (cursorState[ _cursor ].curExtent.YMin < Extent.YMin) )
                                context.ex.YMin = Extent.YMin  ;
                            else
                                context.ex.YMin = cursorState[ _cursor ].curExtent.YMin ;
                            if ( (cursorState[ _cursor ].curExtent.YMax > Extent.YMax) )
                                context.ex.YMax = Extent.YMax  ;
                            else
                                context.ex.YMax = cursorState[ _cursor ].curExtent.YMax ;
                        }

                        // For SDO storage with both a selection shape and a mask, wqry is replaced
                        // by an SDO_RELATE test. It is built from nameColumnGeometry, getSRID and
                        // the KDbm, ODb3, LDb7 and KDbk results for the context, and any grid
                        // conditions written above are replaced. The mask goes in as given,
                        // without the '*' padding used for geometry.
                        if ( storTypeIsSdoGeometry() &&
                             ( context._shape != null ) &&
                             (!LorlaRel.RTL.__Global.IsStringEmpty(_de9im))
                           )
                            wqry = LorlaRel.RTL.__Global.Format( "SDO_RELATE(%s, MDSYS.SDO_GEOMETRY(%D, %S, %S,%S,%S),'MASK=%s QUERYTYPE=WINDOW') = 'TRUE'",
                                                    nameColumnGeometry,
                                                    KDbm(ref context),
                                                    getSRID(),
                                                    ODb3(ref context),
                                                    LDb7(ref context),
                                                    KDbk(ref context),
                                                    _de9im
                                                  );

                        // The extent-restricted path repeats the split of the whole-table path. An
                        // empty attribute query or fullSearch uses templates without oqry, and the
                        // else branch includes oqry.
                        if (
                             LorlaRel.RTL.__Global.IsStringEmpty(oqry) || (cursorSql[ _cursor ].fullSearch)
                           )
                        {
                            memGID = 0 ;
                            if (
                                 storTypeIsGeometry() || storTypeIsGeography()
                               )
                            {
                                // ssrid is emptied here, so the STGeomFromWKB text built earlier
                                // is not passed as its own argument. The relation test still
                                // reaches the SQL through wqry when wqry is non-empty.
                                ssrid = "";
                                // The ten coordinates list the corners (XMin,YMin), (XMax,YMin),
                                // (XMax,YMax) and (XMin,YMax), then repeat (XMin,YMin), closing
                                // the rectangle of context.ex. csId follows as text and scmd comes
                                // last. Example: extent 0,0 to 10,5 gives 0 0, 10 0, 10 5, 0 5, 0
                                // 0.
                                if (!LorlaRel.RTL.__Global.IsStringEmpty(wqry))
                                    oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 77 ), TableFeatures ,
                                                                                      ssrid          ,
                                                                                      wqry           ,
                                                                                      getCmdGEOMETRY(),
                                                                                      layerConfig    ,
                                                                                      LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMin),
                                                                                      LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMin),
                                                                                      LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMax),
                                                                                      LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMin),
                                                                                      LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMax),
                                                                                      LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMax),
                                                                                      LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMin),
                                                                                      LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMax),
                                                                                      LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMin),
                                                                                      LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMin),
                                                                                      LorlaRel.RTL.__Global.IntToStr(csId),
                                                                                      scmd
                                                                        ),
                                                         _cursor
                                                       );
                                else
                                    oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 78 ), TableFeatures ,
                                                                                       ssrid          ,
                                                                                       getCmdGEOMETRY(),
                                                                                       layerConfig    ,
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMax),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMax),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMax),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMax),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMin),
                                                                                       LorlaRel.RTL.__Global.IntToStr(csId),
                                                                                       scmd
                                                                        ),
                                                         _cursor
                                                       );
                            }
                            else if (storTypeIsSdoGeometry())
                            {
                                // SDO uses template 56 with wqry when the SDO_RELATE test was
                                // built, and 55 without it otherwise. Both take
                                // nameColumnGeometry, fDbF(ref context), getSRID and xDb1 for
                                // context.ex.
                                if (
                                     ( context._shape != null ) &&
                                     (!LorlaRel.RTL.__Global.IsStringEmpty(_de9im))
                                   )
                                    oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 56 ), columnsNames ,
                                                                                        castGeometry,
                                                                                        TableGeometry,
                                                                                        nameColumnGeometry,
                                                                                        fDbF(ref context),
                                                                                        getSRID(),
                                                                                        xDb1(ref context, context.ex),
                                                                                        wqry,
                                                                                        scmd
                                                                        ),
                                                         _cursor
                                                       );
                                else
                                    oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 55 ), columnsNames ,
                                                                                        castGeometry,
                                                                                        TableGeometry,
                                                                                        nameColumnGeometry,
                                                                                        fDbF(ref context),
                                                                                        getSRID(),
                                                                                        xDb1(ref context, context.ex),
                                                                                        scmd
                                                                        ),
                                                         _cursor
                                                       );
                            }
                            else if (storTypeIsStGeometry())
                            {

                                // St geometry passes the clamped extent as four separate numbers
                                // in the order XMin, YMin, XMax, YMax. For a relation test,
                                // template 58 adds the shape as WKT, srId rather than csId, and
                                // the unpadded _de9im. Otherwise template 57 is used.
                                if (
                                     (context._shape != null) &&
                                     (!LorlaRel.RTL.__Global.IsStringEmpty(_de9im))
                                   )
                                    oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 58 ), columnsNames ,
                                                                                       TableGeometry ,
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMax),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMax),
                                                                                       context._shape.ExportToWKT(),
                                                                                       srId,
                                                                                       _de9im,
                                                                                       scmd
                                                                        ),
                                                         _cursor
                                                       );
                                else
                                    oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 57 ), columnsNames ,
                                                                                       TableGeometry ,
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMax),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMax),
                                                                                       scmd
                                                                        ),
                                                         _cursor
                                                       );
                            }
                            else
                                oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 59 ), ViewFeatures ,
                                                                                   TableGeometry ,
                                                                                   TableIndex    ,
                                                                                   wqry          ,
                                                                                   l1            ,
                                                                                   l2            ,
                                                                                   l3            ,
                                                                                   l4            ,
                                                                                   nameColumnFeaJoin,
                                                                                   scmd
                                                                    ),
                                                     _cursor
                                                   );
                        }
                        else
                        {
                            // The layout matches the block above, with oqry added. The choices are
                            // 79 or 80 for geometry and geography, 62 or 61 for SDO, 64 or 63 for
                            // St geometry and 65 for other storage. In 65, oqry follows the scaled
                            // coordinates.
                            memGID = 0 ;
                            if (
                                 storTypeIsGeometry() || storTypeIsGeography()
                               )
                            {
                                // ssrid is again emptied before formatting. oqry comes right after
                                // it, ahead of wqry and the corner list.
                                ssrid = "";
                                if (!LorlaRel.RTL.__Global.IsStringEmpty(wqry))
                                    oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 79 ), TableFeatures ,
                                                                                       ssrid          ,
                                                                                       oqry           ,
                                                                                       wqry           ,
                                                                                       getCmdGEOMETRY(),
                                                                                       layerConfig    ,
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMax),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMax),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMax),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMax),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMin),
                                                                                       LorlaRel.RTL.__Global.IntToStr(csId),
                                                                                       scmd
                                                                        ),
                                                         _cursor
                                                       );
                                else
                                    oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 80 ), TableFeatures ,
                                                                                       ssrid          ,
                                                                                       oqry           ,
                                                                                       getCmdGEOMETRY(),
                                                                                       layerConfig    ,
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMax),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMax),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMax),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMax),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMin),
                                                                                       LorlaRel.RTL.__Global.IntToStr(csId),
                                                                                       scmd
                                                                        ),
                                                         _cursor
                                                       );
                            }
                            else if (storTypeIsSdoGeometry())
                            {
                                // The SDO forms put oqry after TableGeometry and before
                                // nameColumnGeometry. Only 62 carries the SDO_RELATE text in wqry.
                                if (
                                     ( context._shape != null ) &&
                                     (!LorlaRel.RTL.__Global.IsStringEmpty(_de9im))
                                   )
                                    oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 62 ), columnsNames ,
                                                                                       castGeometry,
                                                                                       TableGeometry,
                                                                                       oqry,
                                                                                       nameColumnGeometry,
                                                                                       fDbF(ref context),
                                                                                       getSRID(),
                                                                                       xDb1(ref context, context.ex),
                                                                                       wqry,
                                                                                       scmd
                                                                        ),
                                                         _cursor
                                                       );
                                else
                                    oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 61 ), columnsNames ,
                                                                                       castGeometry,
                                                                                       TableGeometry,
                                                                                       oqry,
                                                                                       nameColumnGeometry,
                                                                                       fDbF(ref context),
                                                                                       getSRID(),
                                                                                       xDb1(ref context, context.ex),
                                                                                       scmd
                                                                        ),
                                                         _cursor
                                                       );
                            }
                            else if (storTypeIsStGeometry())
                            {
                                // The St geometry forms put oqry between TableGeometry and the
                                // four extent numbers. Template 64 adds the WKT, srId and unpadded
                                // mask, as template 58 does.
                                if (
                                     ( context._shape != null ) &&
                                     (!LorlaRel.RTL.__Global.IsStringEmpty(_de9im))
                                   )
                                    oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 64 ), columnsNames ,
                                                                                       TableGeometry ,
                                                                                       oqry,
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMax),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMax),
                                                                                       context._shape.ExportToWKT(),
                                                                                       srId,
                                                                                       _de9im,
                                                                                       scmd
                                                                        ),
                                                         _cursor
                                                       );
                                else
                                    oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 63 ), columnsNames ,
                                                                                       TableGeometry ,
                                                                                       oqry,
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMin),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.XMax),
                                                                                       LorlaRel.RTL.__Global.DotFloatToStr(context.ex.YMax),
                                                                                       scmd
                                                                        ),
                                                         _cursor
                                                       );
                            }
                            else
                                oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd( 65 ), ViewFeatures ,
                                                                                   TableGeometry ,
                                                                                   TableIndex    ,
                                                                                   wqry          ,
                                                                                   l1            ,
                                                                                   l2            ,
                                                                                   l3            ,
                                                                                   l4            ,
                                                                                   oqry          ,
                                                                                   nameColumnFeaJoin,
                                                                                   scmd
                                                                    ),
                                                     _cursor
                                                   );
                        }
                    }

                    // isEof is cleared and isFirst set before cursorNext, so the first pass of its
                    // loop reads the row the query is already on instead of moving past it.
                    cursorSql[ _cursor ].isEof = false ;
                    cursorSql[ _cursor ].isFirst = true ;
                    // cursorNext moves onto the first shape that passes its checks, or sets isEof
                    // when there is none. The caller can read cursorShape as soon as this method
                    // returns.
                    cursorNext( _cursor );
                }
                catch ( System.Exception )
                {
                    // Failures in cursorFirstInternal, prepareCandidates, query building,
                    // sqlQueryOpen or the first cursorNext all end here as an empty enumeration.
                    // The exception itself is dropped.
                    cursorSql[ _cursor ].isEof = true;
                }
            }
            finally
            {
                unlockThread() ;
            }
        }

        /// <summary>
        /// Executes cursor next. Used internally.
        /// </summary>
        /// <param name="_cursor">
        ///   cursor associated with this enumeration
        /// </param>
        protected internal override void cursorNext(int _cursor = 0)
        {
            // Advances to the next shape that passes the deleted and scope checks. Shapes come
            // first from the query rows and, once those are exhausted, from the candidate list. A
            // call ends with currShape set to an accepted shape, with isEof true, or with
            // currShape null after a cancelled hourglass. If the cursor is already at eof, nothing
            // changes.
            int i;
            lockThread();
            try
            {
                try
                {
                    // i counts loop passes, rejected rows included, so HourglassShake is consulted
                    // every 1000 passes even while long runs of rows are skipped.
                    i = 0;
                    // The loop runs while isEof is false. It exits by return, by the break after
                    // the hourglass check, or by an exception.
                    while (!cursorEof(_cursor))
                    {
                        i++;
                        // When HourglassShake returns true, the loop stops with currShape null and
                        // isEof unchanged. cursorShape then falls back to base.cursorShape.
                        if ((i % 1000) == 0)
                            if (HourglassShake())
                            {
                                cursorSql[_cursor].currShape = null;
                                break;
                            }
                        // currShape is cleared on each pass, so a shape rejected on the previous
                        // pass is never returned.
                        cursorSql[_cursor].currShape = null;
                        // The row is advanced on every pass except the first after cursorFirst,
                        // where isFirst keeps the row the query opened on. Clearing isFirst right
                        // after makes every later pass and call move forward.
                        if (
                             (!oGisDb.sqlQueryEof(_cursor)) && (!cursorSql[_cursor].isFirst)
                           )
                            oGisDb.sqlQueryMoveNext(_cursor);
                        cursorSql[_cursor].isFirst = false;

                        // A row that leaves currShape null after readShape is skipped, and the
                        // next pass moves on to the following row.
                        if (!oGisDb.sqlQueryEof(_cursor))
                        {
                            readShape(_cursor);
                            if (cursorSql[_cursor].currShape == null)
                                continue;
                        }

                        // currShape can still be null here only when the query is at eof, because
                        // a row without a shape is skipped above. The candidate list then supplies
                        // shapes one per pass. When nextCandidate returns null with the query at
                        // eof, the enumeration ends with isEof true.
                        if (cursorSql[_cursor].currShape == null)
                        {
                            cursorSql[_cursor].currShape = nextCandidate(_cursor);
                            if (cursorSql[_cursor].currShape == null)
                            {
                                if (oGisDb.sqlQueryEof(_cursor))
                                {
                                    cursorSql[_cursor].isEof = true;
                                    return;
                                }
                                continue;
                            }
                        }
                        // removeCandidate runs for every shape that reaches this point, whether it
                        // came from a row or from nextCandidate. It runs before the deleted and
                        // scope checks, so it also covers shapes that are then skipped.
                        removeCandidate(_cursor, cursorSql[_cursor].currShape);


                        // With curSkipDeleted set, deleted shapes are skipped, whichever source
                        // they came from.
                        if ((cursorState[_cursor].curSkipDeleted) && (cursorSql[_cursor].currShape.IsDeleted))
                            continue;

                        // isInScope is consulted only when the shape is editable, fullSearch is
                        // on, the cursor state has a selection or relation shape, or the viewer
                        // paints and SmartSize is non-zero. A shape that meets none of these is
                        // returned as the query produced it. Example: reading a non-editable shape
                        // with no GIS_ tokens, no selection shape and no painting returns each row
                        // without calling isInScope.
                        if (
                             (
                               cursorSql[_cursor].currShape.IsEditable || cursorSql[_cursor].fullSearch ||
                               (cursorState[_cursor].curShape != null) ||
                               (cursorState[_cursor].curRelShape != null) ||
                               ((Viewer != null) && Viewer.Ref.InPaint && (cursorSql[_cursor].currShape.SmartSize != 0))
                             ) &&
                             (!isInScope(cursorSql[_cursor].currShape, _cursor))
                           )
                            continue;
                        else
                            return;
                    }
                }
                catch (System.Exception)
                {
                    // Any exception while moving, reading or filtering ends the enumeration by
                    // setting isEof. The finally block below still releases the lock.
                    cursorSql[_cursor].isEof = true;
                }
            }
            finally
            {
                unlockThread();
            }
        }

        /// <summary>
        /// Executes cursor eof. Used internally.
        /// </summary>
        /// <param name="_cursor">
        ///   cursor associated with this enumeration
        /// </param>
        /// <returns>
        ///   true if cursor at eof; false otherwise
        /// </returns>
        protected internal override bool cursorEof(int _cursor = 0)
        {
            // Reports only the per-cursor isEof flag and does not ask oGisDb. A query that has
            // reached its end counts as eof only after cursorNext has set the flag.
            bool result;
            result = cursorSql[_cursor].isEof;
            return result;
        }

        /// <summary>
        /// Executes cursor shape. Used internally.
        /// </summary>
        /// <param name="_cursor">
        ///   cursor associated with this enumeration
        /// </param>
        /// <returns>
        ///   Shape or null if no more shape must be returned
        /// </returns>
        protected internal override DRAROVEL_Shape cursorShape(int _cursor = 0)
        {
            DRAROVEL_Shape result;
            // The shape found by cursorNext takes precedence. When currShape is null, as after an
            // early return, a failure or a cancelled hourglass, the result comes from
            // base.cursorShape.
            if (cursorSql[_cursor].currShape != null)
                result = cursorSql[_cursor].currShape;
            else
                result = base.cursorShape(_cursor);
            return result;
        }

        /// <summary>
        /// Destroy class and frees resources.
        /// </summary>
        protected internal override void doDestroy()
        {
            // Only delegates to base.doDestroy and adds no cleanup of its own.
            base.doDestroy();
        }
        #endregion

        #region public

		/// <summary>Constructor</summary>
		public DRAROVEL_LayerSqlSdeAbstract() : base() {

            // ORs 3 into FSubType, setting its two lowest bits on top of whatever the base
            // constructor left there.
            FSubType |= 3;
        }

		/// <summary>
        /// Build a new empty disk layer.
        /// </summary>
        /// <param name="_path">
        ///   layer path
        /// </param>
        /// <param name="_extent">
        ///   layer extent
        /// </param>
        /// <param name="_type">
        ///   shape type
        ///   </param>
        /// <param name="_dim">
        ///   dimension type
        ///   </param>
        /// <exception cref="EGIS_Exception">
        ///   storage type not supported
        /// </exception>
        public override void Build(string _path,
                                 DRAROVEL_Extent _extent,
                                 DRAROVEL_ShapeType _type,
                                 DRAROVEL_DimensionType _dim)
        {
            // layer is a separate instance of the same runtime type, used only when a path is
            // given. Table creation then runs through that instance's own macroConnect and
            // macroDisconnect, while this layer's Path and connection stay as they were.
            DRAROVEL_LayerSqlSdeAbstract layer ;

            // base.Build runs first. If the layer is read-only after it, nothing is created in the
            // database.
            base.Build(_path, _extent, _type, _dim);

            if ( IsReadOnly )
                return ;

            if ( !LorlaRel.RTL.__Global.IsStringEmpty( _path ) ) {
                // Activator.CreateInstance needs a public parameterless constructor on the
                // concrete type. The 'as' cast always succeeds, because this.GetType() derives
                // from this class. The SQL parameters and the SQLExecuteEvent handler are copied
                // so the new instance works with the same settings and handler.
                layer = System.Activator.CreateInstance(this.GetType()) as DRAROVEL_LayerSqlSdeAbstract;
				layer.FSQLParameters.Assign( FSQLParameters ) ;
                layer.oGisDb.SQLExecuteEvent = oGisDb.SQLExecuteEvent;
                try {
                    // CS, FOnPassword and Path are all set before macroConnect, so the connection
                    // is opened with the copied values.
                    layer.CS = CS;
                    layer.FOnPassword = FOnPassword ;
                    layer.Path = _path ;
                    layer.macroConnect() ;
                    // The connected layer's storage is checked, and unlisted combinations throw
                    // EGIS_Exception with GIS_RS_ERR_UNIMPLEMENTED. SQL Server accepts SdeBinary,
                    // SdeOgcWkb, SdeGeometry and SdeGeography. Oracle without enabledOciProvider
                    // accepts SdeBinary, SdeOgcWkb and SdeLob. Oracle with it accepts SdeLob,
                    // SdeOgcWkb, SdeStGeometry and SdeSdoGeometry. A database that is neither
                    // passes unchecked. The != comparisons are ordinal, so storageName matches
                    // only in upper case.
                    if (
						(layer.oGisDb.IsMsSql &&
						 (layer.storageName != LorlaRel.RTL.__Global.UpperCase("SdeBinary")) &&
						 (layer.storageName != LorlaRel.RTL.__Global.UpperCase("SdeOgcWkb"))  &&
						 (layer.storageName != LorlaRel.RTL.__Global.UpperCase("SdeGeometry")) &&
						 (layer.storageName != LorlaRel.RTL.__Global.UpperCase("SdeGeography"))
						) ||
						(layer.oGisDb.IsOracle &&
						 (!layer.enabledOciProvider()) &&
						 (layer.storageName != LorlaRel.RTL.__Global.UpperCase("SdeBinary"))  &&
						 (layer.storageName != LorlaRel.RTL.__Global.UpperCase("SdeOgcWkb"))   &&
						 (layer.storageName != LorlaRel.RTL.__Global.UpperCase("SdeLob"))
						) ||
						(layer.oGisDb.IsOracle &&
						 (layer.enabledOciProvider()) &&
						 (layer.storageName != LorlaRel.RTL.__Global.UpperCase("SdeLob"))      &&
						 (layer.storageName != LorlaRel.RTL.__Global.UpperCase("SdeOgcWkb"))   &&
						 (layer.storageName != LorlaRel.RTL.__Global.UpperCase("SdeStGeometry")) &&
						 (layer.storageName != LorlaRel.RTL.__Global.UpperCase("SdeSdoGeometry"))
						)
					   )
                        throw new EGIS_Exception( __Global._rsrc(__Global.GIS_RS_ERR_UNIMPLEMENTED),
                                                    "",
                                                    0
                                                );
					// The requested dimension is ORed into SupportedDimensions and made the
					// default. XYZM sets both hasElevation and hasMeasure, XYZ sets only
					// hasElevation, XYM sets only hasMeasure, and any other value clears both. For
					// XYZ and XYM the other flag keeps the value the new instance started with.
					layer.SupportedDimensions |= _dim;
					layer.DefaultDimension = _dim;
					if (_dim == DRAROVEL_DimensionType.XYZM)
					{
						layer.hasElevation = true;
						layer.hasMeasure = true;
					}
					else if (_dim == DRAROVEL_DimensionType.XYZ)
					{
						layer.hasElevation = true;
					}
					else if (_dim == DRAROVEL_DimensionType.XYM)
					{
						layer.hasMeasure = true;
					}
					else
					{
						layer.hasElevation = false;
						layer.hasMeasure = false;
					}
					// Failures of macroMasterCreate and macroTableDrop are swallowed, so neither
					// stops the build. A failure in macroTableCreate propagates after
					// macroDisconnect runs in the finally block.
					try {
					   try {
                     layer.macroMasterCreate();
                   }
                   catch
                   {
                      // ignore
                   }
                   try {
                     layer.macroTableDrop() ;
                   }
                   catch
                   {
                      // ignore
                   }
				   layer.macroTableCreate( _extent, _type );
                    }
                    finally {
                        layer.macroDisconnect() ;
                    }
					
                }
                finally {
                    // FreeObject takes an object by ref, so the layer passes through a local
                    // object variable and is cast back afterwards. This finally block also runs
                    // when the storage check throws.
                    object o_lay = layer;
                     LorlaRel.RTL.__Global.FreeObject(ref o_lay);
                    layer = (DRAROVEL_LayerSqlSdeAbstract) o_lay;
                }
            }
            else {
                // Without a path, this layer itself connects and creates its table. This branch
                // has no storage check and no table drop, and macroDisconnect runs whether or not
                // creation succeeds.
                macroConnect() ;
                try {
                   try {
                     macroMasterCreate();
                   }
                   catch
                   {
                      // ignore
                   }
                   // Unlike macroMasterCreate above, an exception from macroTableCreate is not
                   // caught here and leaves Build once macroDisconnect has run.
                   macroTableCreate( _extent, _type ) ;
                }
                finally {
                    macroDisconnect() ;
                }
            }
        }
        #endregion
    }
    #endregion
}
