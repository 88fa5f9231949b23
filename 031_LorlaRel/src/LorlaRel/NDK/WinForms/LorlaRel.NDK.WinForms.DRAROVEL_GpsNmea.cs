/*
 * A WinForms panel that shows a live GPS fix as eight caption/value label pairs: time, longitude,
 * latitude, precision, altitude, speed, course and satellites. Data comes either from a serial
 * NMEA port object or, when Com is 0, from the Windows location watcher polled by timer2, which
 * turns each reading into RMC and GGA sentences. Every character, whatever its source, goes
 * through procReceiveData, which splits fields at commas and asterisks; a CR or LF then hands the
 * sentence to processBuffer. processBuffer decodes GSA, GGA or RMC into numeric fields and t_
 * strings, then posts label refreshes and events to the UI thread with BeginInvoke. timer1 colors
 * the value labels by the age of the last fix.
 */
namespace LorlaRel.NDK.WinForms {
    using global::System;
    using global::System.IO;
    using global::System.Text;
    using global::System.Diagnostics;
    using global::System.Runtime.InteropServices;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.ComponentModel.Design;
    using global::System.Drawing;
    using global::System.Drawing.Imaging;
    using global::System.Drawing.Drawing2D;
    using global::System.Text.RegularExpressions;
    using global::System.Windows.Forms;
    using global::LorlaRel.RTL;
    using DRAROVEL_Object = global::LorlaRel.RTL.DRAROVEL_Object;
    using global::LorlaRel.NDK;
    using global::LorlaRel.NDK.WinForms;
    using global::System.Device.Location;

    using dz=global::Internal.DAZZLE;

   /// <summary>
   ///   GPS NMEA device support.
   /// </summary>
   [global::System.Drawing.ToolboxBitmap( typeof(LorlaRel.NDK.WinForms.DRAROVEL_GpsNmea) )]
   [global::System.ComponentModel.Description("GPS NMEA devices support.")]
   [global::System.ComponentModel.ToolboxItem(true)]
   public class DRAROVEL_GpsNmea : Panel {
       /// <summary>
       /// Each label_ field holds a caption whose text OnPaint fills; the matching edit_ field
       /// holds the value text that asyncTransmit copies from the t_ strings.
       /// </summary>
       internal global::System.Windows.Forms.Label    label_time = default( global::System.Windows.Forms.Label );
       internal global::System.Windows.Forms.Label    edit_time = default( global::System.Windows.Forms.Label );
       internal global::System.Windows.Forms.Label    label_long = default( global::System.Windows.Forms.Label );
       internal global::System.Windows.Forms.Label    edit_long = default( global::System.Windows.Forms.Label );
       internal global::System.Windows.Forms.Label    label_lat = default( global::System.Windows.Forms.Label );
       internal global::System.Windows.Forms.Label    edit_lat = default( global::System.Windows.Forms.Label );
       internal global::System.Windows.Forms.Label    label_alt = default( global::System.Windows.Forms.Label );
       internal global::System.Windows.Forms.Label    edit_alt = default( global::System.Windows.Forms.Label );
       internal global::System.Windows.Forms.Label    label_speed = default( global::System.Windows.Forms.Label );
       internal global::System.Windows.Forms.Label    edit_speed = default( global::System.Windows.Forms.Label );
       internal global::System.Windows.Forms.Label    label_course = default( global::System.Windows.Forms.Label );
       internal global::System.Windows.Forms.Label    edit_course = default( global::System.Windows.Forms.Label );
       internal global::System.Windows.Forms.Label    label_sat = default( global::System.Windows.Forms.Label );
       internal global::System.Windows.Forms.Label    edit_sat = default( global::System.Windows.Forms.Label );
       internal global::System.Windows.Forms.Label    label_prec = default( global::System.Windows.Forms.Label );
       internal global::System.Windows.Forms.Label    edit_prec = default( global::System.Windows.Forms.Label );
       /// <summary>
       /// Ticks every 3000 ms into checkTime and runs for the control's whole life, whichever data
       /// source is chosen.
       /// </summary>
       internal global::System.Windows.Forms.Timer    timer1 = default( global::System.Windows.Forms.Timer );
       /// <summary>
       /// Ticks every 1000 ms into checkLocation; it is enabled only while the Windows location
       /// source is active, and fget_Active reports its Enabled state as Active in that mode.
       /// </summary>
       internal global::System.Windows.Forms.Timer    timer2 = default( global::System.Windows.Forms.Timer );
       /// <summary>
       /// The t_ strings hold formatted display text that processBuffer writes and asyncTransmit
       /// later copies into the edit_ labels; each starts as "" from initialize and becomes the
       /// undefined resource text when its field fails to parse.
       /// </summary>
       internal string          t_time                = default(string);
       internal string          t_long                = default(string);
       internal string          t_lat                 = default(string);
       internal string          t_alt                 = default(string);
       internal string          t_speed               = default(string);
       internal string          t_prec                = default(string);
       internal string          t_course              = default(string);
       internal string          t_sat                 = default(string);
       /// <summary>
       /// Copied into the port's TimeOut each time fset_Active runs in serial mode; it is never
       /// read in location mode. initialize sets it to 1000.
       /// </summary>
       internal int             fTimeout              = default(int);
       /// <summary>
       /// Local time of the last accepted fix. checkTime measures its age; fset_Active sets it to
       /// DateTime(0) when inactive, which makes the age large enough to show gray.
       /// </summary>
       internal global::System.DateTime assigned_      = default(global::System.DateTime);
       /// <summary>
       /// Holds the parsed precision value from GGA field 8 or GSA field 15, or 99 when that field
       /// is missing or unreadable.
       /// </summary>
       internal double          prec_val              = default(double);
       /// <summary>
       /// Longitude and latitude are kept in radians, negated for W and S hemispheres, and reset to
       /// 0 when the field cannot be parsed.
       /// </summary>
       internal double          fLong                 = default(double);
       internal double          fLat                  = default(double);
       /// <summary>
       /// Speed over ground in km/h after the RMC knots conversion, or -1 when the RMC speed field
       /// is missing.
       /// </summary>
       internal double          fsogIn                = default(double);
       /// <summary>
       /// Course in degrees from RMC field 8; 360 marks an undefined course, so a sentence carrying
       /// exactly 360 is also shown as undefined.
       /// </summary>
       internal double          cog                   = default(double);
       internal int             nsats                 = default(int);
       internal double          alt                   = default(double);
       internal EventHandler    fPositionEvent        = default(EventHandler);
       internal DRAROVEL_GpsNmeaEvent fNmeaEvent            = default(DRAROVEL_GpsNmeaEvent);
       internal DRAROVEL_GpsNmeaMessageEvent fNmeaMessageEvent= default(DRAROVEL_GpsNmeaMessageEvent);
       /// <summary>
       /// True selects the GeoCoordinateWatcher path and false the serial port; only fset_Com
       /// changes it after initialize.
       /// </summary>
       internal bool            fUseWinLoc            = default(bool);
       internal global::System.Device.Location.GeoCoordinateWatcher watcher = default(global::System.Device.Location.GeoCoordinateWatcher);
       /// <summary>
       /// Typed as object and cast to Internal.GpsComPort at each use; it stays allocated in both
       /// modes, so its baud rate survives a switch to location mode and back.
       /// </summary>
       internal object           comPort               = default(object);
       /// <summary>
       /// Fields of the sentence being assembled: index 0 is the header such as "$GPGGA", and the
       /// last slot is always an open "" placeholder.
       /// </summary>
       internal LorlaRel.RTL.TStringList aLineBuf       = default(LorlaRel.RTL.TStringList);
       /// <summary>
       /// Raw sentence text including commas and asterisks but never CR or LF; NmeaMessageEvent
       /// receives it.
       /// </summary>
       internal global::System.Text.StringBuilder lineBufTotal= default(global::System.Text.StringBuilder);
       /// <summary>
       /// Characters of the field currently being read; it is committed into aLineBuf only when a
       /// comma or asterisk arrives.
       /// </summary>
       internal global::System.Text.StringBuilder lineBufPart= default(global::System.Text.StringBuilder);
       internal DRAROVEL_Object     base_object           = default(DRAROVEL_Object);
       /// <summary>
       /// Fix time decoded from GGA or RMC and exposed as PositionTime, or DateTime(0) when the
       /// time field fails.
       /// </summary>
       internal global::System.DateTime last_assigned   = default( global::System.DateTime );
       /// <summary>
       /// Set by deinitialize so that Dispose does not run the teardown twice.
       /// </summary>
       internal bool            deinitialized         = default(bool);
       /// <summary>
       /// Set by every GGA sentence. Once it is set, GSA no longer writes precision and RMC no
       /// longer writes time or position, so GGA values take priority. fset_Active clears it on
       /// every real state change.
       /// </summary>
       internal bool            hasUTC                = default(bool);
       internal global::System.ComponentModel.Container components = default(global::System.ComponentModel.Container);

        /// <summary>
        /// In location mode, timer2.Enabled stands in for the active state; in serial mode, the
        /// port's own flag is returned.
        /// </summary>
        protected internal bool fget_Active(
          )
      {
        if (fUseWinLoc)
          return timer2.Enabled;
        else
         return ( comPort as Internal.GpsComPort ).Active;
      }
      /// <summary>
      /// Starts or stops the current source, clears stale state and stamps assigned_; a call that
      /// would not change the state returns early in both modes.
      /// </summary>
      protected internal void fset_Active(
        bool _val
      )
      {
        DRAROVEL_GpsNmea oBuf = this;

        if (fUseWinLoc)
        {
          if (_val == Active)
            return;

          // Polling stops and any old watcher is freed before a new one is made, so each
          // activation starts from a fresh watcher.
          timer2.Enabled = false;
          { object copyVal=watcher ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); watcher =(global::System.Device.Location.GeoCoordinateWatcher)copyVal;}
          if (_val)
          {
            // The first TryStart argument is suppressPermissionPrompt; passing false lets the
            // system ask for permission, and the call waits up to 1000 ms. Its bool result is not
            // read, because the status check below decides what happens.
            watcher = new global::System.Device.Location.GeoCoordinateWatcher();
            watcher.TryStart(false, TimeSpan.FromMilliseconds(1000));
            // Value labels go gray with undefined text as soon as a start is attempted, even if
            // the start then fails.
            set_undef_value();
            // A Disabled status means no location is available; the watcher is freed and timer2
            // stays off, so Active reads false. The early return skips the hasUTC and assigned_
            // reset below.
            if (watcher.Status == GeoPositionStatus.Disabled)
            {
              { object copyVal=watcher ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); watcher =(global::System.Device.Location.GeoCoordinateWatcher)copyVal;}
              timer2.Enabled = false;
              return;
            }

            timer2.Enabled = true;
          }
          else
            timer2.Enabled = false;
        }
        else
        {
          (comPort as Internal.GpsComPort).TimeOut = fTimeout;
          // TimeOut is pushed above before this equality check, so setting Active to its current
          // value still applies a changed Timeout.
          if ((comPort as Internal.GpsComPort).Active == _val)
            return;

          (comPort as Internal.GpsComPort).Active = _val;
        }

        // Clearing hasUTC lets RMC and GSA fill values again until the next GGA arrives. For
        // example, after a restart on a receiver that only sends RMC, time and position come from
        // RMC.
        hasUTC = false;
        set_undef_value();
        // Reading back through the Active property means a failed start leaves assigned_ at
        // DateTime(0), so checkTime shows gray. A successful start stamps Now, so a checkTime tick
        // within 5 s shows green.
        if (oBuf.Active)
          assigned_ = LorlaRel.RTL.__Global.Now();
        else
          assigned_ = new global::System.DateTime(0);
      }
      protected internal int  fget_Com(
          )
      {
        // 0 is the location-mode marker, matching the value fset_Com accepts to select that mode.
        if (fUseWinLoc)
          return 0;
        else
         return ( comPort as Internal.GpsComPort ).CommPortFromStr ;
      }
      /// <summary>
      /// Switches the data source and keeps the previous active state. For example, if Active is
      /// true on port 3 and Com is set to 0, the port is deactivated, fUseWinLoc turns true, and
      /// Active = true then starts a watcher.
      /// </summary>
      protected internal void fset_Com(
          int _val
        )
      {
        DRAROVEL_GpsNmea oBuf = this;
        bool oldActive = oBuf.Active ;
        // Deactivating first ensures the old source stops before fUseWinLoc changes; otherwise
        // fset_Active would act on the wrong source.
        oBuf.Active = false;
        if (_val == 0) {
          // The watcher is freed only when coming from serial mode; re-selecting 0 while already
          // in location mode keeps the existing watcher.
          if (!fUseWinLoc)
          {
            object CopyVal =watcher ; LorlaRel.RTL.__Global.FreeObject( ref CopyVal); watcher =(global::System.Device.Location.GeoCoordinateWatcher)CopyVal;
          }
          fUseWinLoc = true;
        } else {
          fUseWinLoc = false;
          // Leaving location mode frees the watcher; the port number is then handed to the port
          // object.
          object CopyVal =watcher ; LorlaRel.RTL.__Global.FreeObject( ref CopyVal); watcher =(global::System.Device.Location.GeoCoordinateWatcher)CopyVal;
          ( comPort as Internal.GpsComPort ).CommPortFromStr = _val ;
        }
        // Restoring the state goes through fset_Active in the new mode, so in location mode the
        // result can still be false if the watcher reports Disabled.
        oBuf.Active = oldActive;
      }
      protected internal int  fget_BaudRate(
          )
      {
        // Location mode has no baud rate, so 0 is reported.
        if (fUseWinLoc)
          return 0;
        else
         return (comPort as Internal.GpsComPort).BaudRate;
      }
      /// <summary>
      /// In location mode the value is dropped rather than stored, so a BaudRate set while Com is 0
      /// is lost; the port keeps its previous rate, 4800 from initialize unless changed.
      /// </summary>
      protected internal void fset_BaudRate(
          int _val
        )
      {
        if (fUseWinLoc)
          return;
        else
          (comPort as Internal.GpsComPort).BaudRate = _val;
      }
      /// <summary>
      /// Like the other text getters below, returns the last formatted string as processBuffer left
      /// it, not the label text.
      /// </summary>
      protected internal string  fget_TimeVal(
          )
      {
        string result = t_time;
        return result;
      }
      protected internal string  fget_LongVal(
          )
      {
        string result = t_long;
        return result;
      }
      protected internal string  fget_LatVal(
          )
      {
        string result = t_lat;
        return result;
      }
      protected internal string  fget_AltVal(
          )
      {
        string result = t_alt;
        return result;
      }
      protected internal string  fget_SpeedVal(
          )
      {
        string result = t_speed;
        return result;
      }
      protected internal string  fget_CourseVal(
          )
      {
        string result = t_course;
        return result;
      }
      protected internal string  fget_SatVal(
          )
      {
        string result = t_sat;
        return result;
      }
      protected internal string  fget_PrecVal(
          )
      {
        string result = t_prec;
        return result;
      }
      /// <summary>
      /// Character-level sentence splitter. For "$GPGSA,A,3*1E\r" it builds aLineBuf as
      /// "$GPGSA","A","3","" and processes that on CR. The "1E" after the asterisk stays in
      /// lineBufPart and is dropped when the next sentence starts, so the last field must end with
      /// a delimiter to be kept.
      /// </summary>
      internal void procReceiveData( char _c ) {
        DRAROVEL_GpsNmea oBuf = this ;
        switch (_c) {
          case '\r':
          case '\n':
            // A CRLF pair or blank line makes the second terminator find an empty buffer and do
            // nothing.
            if (this.aLineBuf.Count > 0)
              this.processBuffer();
            return;
          case '*':
          case ',':
            // The first character of a new sentence opens slot 0 and discards any tail left in
            // lineBufPart from the previous sentence, since processBuffer does not reset it.
            if (this.aLineBuf.Count == 0)
            {
                this.aLineBuf.Add("");
                if (this.lineBufPart.Length > 0)
                {
                  object copyVal=this.lineBufPart ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.lineBufPart =(global::System.Text.StringBuilder)copyVal;
                  this.lineBufPart = new StringBuilder();
                }
            }

            this.lineBufTotal.Append( _c );
            // Commits the current field into the open last slot, then opens a new "" slot; a
            // leading delimiter therefore yields an empty header field.
            this.aLineBuf[this.aLineBuf.Count - 1] = this.lineBufPart.ToString();
            this.aLineBuf.Add("");
            if (this.lineBufPart.Length > 0)
            {
              object copyVal=this.lineBufPart ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.lineBufPart =(global::System.Text.StringBuilder)copyVal;
              this.lineBufPart = new StringBuilder();
            }
            break;
          default:
            this.lineBufTotal.Append( _c );
            // The same new-sentence handling as for delimiters applies when a sentence starts with
            // an ordinary character.
            if (this.aLineBuf.Count == 0)
            {
                this.aLineBuf.Add("");
                if (this.lineBufPart.Length > 0)
                {
                  object copyVal=this.lineBufPart ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.lineBufPart =(global::System.Text.StringBuilder)copyVal;
                  this.lineBufPart = new StringBuilder();
                }
            }

            this.lineBufPart.Append(_c);
            break;
        }

        if (this.aLineBuf.Count > 0)
        {
          string str = this.aLineBuf[this.aLineBuf.Count - 1];
          int l;
          {
           if ( str != null )
             l = str.Length ;
           else
             l = 0 ; }
          if (l > 9999)
            this.aLineBuf.Clear();
          // A run of more than 99 fields with no line end clears the field list, bounding its
          // size; the next character starts a fresh sentence.
          if (this.aLineBuf.Count > 99)
            this.aLineBuf.Clear();
        }
      }
      /// <summary>
      /// Runs on the UI thread through Async: code 1 raises NmeaMessageEvent, 2 raises NmeaEvent, 3
      /// raises PositionEvent, and any other code does nothing. The "as" casts pass null if the
      /// args have a different type.
      /// </summary>
      internal void Fire(int t, EventArgs e) {
        switch (t) {
          case 1: {
            this.fNmeaMessageEvent?.Invoke(this, e as DRAROVEL_GpsNmeaMessageEventArgs);
            break;
          }
          case 2: {
            this.fNmeaEvent?.Invoke(this, e as DRAROVEL_GpsNmeaEventArgs);
            break;
          }
          case 3: {
            this.fPositionEvent?.Invoke((object)this, e);
            break;
          }
          default:
            break;
        }
      }
      /// <summary>
      /// Posted by safeClear so that label writes happen on the thread that owns the control,
      /// whatever thread ran the parser; the labels show the t_ values as they are when the post
      /// runs.
      /// </summary>
      internal void asyncTransmit() {
          this.edit_sat.Text = this.t_sat; ;
          this.edit_prec.Text = this.t_prec; ;
          this.edit_time.Text = this.t_time; ;
          this.edit_lat.Text = this.t_lat; ;
          this.edit_long.Text = this.t_long; ;
          this.edit_alt.Text = this.t_alt; ;
          this.edit_speed.Text = this.t_speed; ;
          this.edit_course.Text = this.t_course; ;
      }
      /// <summary>
      /// Decodes one split sentence. Every early return and every swallowed exception still reaches
      /// the finally block, which empties the buffers. Refreshes and events are posted, not run
      /// directly, so handlers and labels see results after this returns.
      /// </summary>
      internal void processBuffer( ) {
        DRAROVEL_GpsNmea oBuf = this ;
        try {
          if ( this.aLineBuf.Count < 1 ) return ;
          // The header is kept before the lists are cleared, for the NmeaEvent arguments.
          string header = this.aLineBuf[0];
          bool ready = false;
          // NmeaMessageEvent is raised for every sentence, known or not, with the raw text
          // including any checksum.
          if ( fNmeaMessageEvent != null )
            Async( 1, new DRAROVEL_GpsNmeaMessageEventArgs( this.lineBufTotal.ToString() ) );
          // Dashes in the sample match any character, so "$GPGSA" and "$GNGSA" both match.
          if (isMsg( this.aLineBuf[0], "$--GSA")) {
            // Returning here also skips the label refresh and NmeaEvent for a short GSA sentence.
            if ( this.aLineBuf.Count < 16 ) return ;
            // Counts the non-empty satellite ID slots, fields 3 to 14. With five IDs filled, nsats
            // is 5 and t_sat is "%10d" right-aligned, nine spaces then "5".
            int sat = 0 ;
            if ( !LorlaRel.RTL.__Global.IsStringEmpty( this.aLineBuf[3] ) ) sat++ ;
            if ( !LorlaRel.RTL.__Global.IsStringEmpty( this.aLineBuf[4] ) ) sat++ ;
            if ( !LorlaRel.RTL.__Global.IsStringEmpty( this.aLineBuf[5] ) ) sat++ ;
            if ( !LorlaRel.RTL.__Global.IsStringEmpty( this.aLineBuf[6] ) ) sat++ ;
            if ( !LorlaRel.RTL.__Global.IsStringEmpty( this.aLineBuf[7] ) ) sat++ ;
            if ( !LorlaRel.RTL.__Global.IsStringEmpty( this.aLineBuf[8] ) ) sat++ ;
            if ( !LorlaRel.RTL.__Global.IsStringEmpty( this.aLineBuf[9] ) ) sat++ ;
            if ( !LorlaRel.RTL.__Global.IsStringEmpty( this.aLineBuf[10] ) ) sat++ ;
            if ( !LorlaRel.RTL.__Global.IsStringEmpty( this.aLineBuf[11] ) ) sat++ ;
            if ( !LorlaRel.RTL.__Global.IsStringEmpty( this.aLineBuf[12] ) ) sat++ ;
            if ( !LorlaRel.RTL.__Global.IsStringEmpty( this.aLineBuf[13] ) ) sat++ ;
            if ( !LorlaRel.RTL.__Global.IsStringEmpty( this.aLineBuf[14] ) ) sat++ ;
            this.nsats = sat ;
            this.t_sat = LorlaRel.RTL.__Global.Format( "%10d", new object[] { this.nsats } );
            // GSA precision, field 15, is used only while no GGA has been seen since the last
            // activation change.
            if ( !hasUTC ) {
              try {
                string s = this.aLineBuf[ 15 ];
                if ( LorlaRel.RTL.__Global.IsStringEmpty( s ) ) throw new Exception();
                this.prec_val = LorlaRel.RTL.__Global.DotStrToFloat( s );
                this.t_prec = LorlaRel.RTL.__Global.Format( "%11.1f m", new object[] { PositionPrec } );
              }
              catch ( Exception e ) {
                this.prec_val = 99;
                t_prec = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_UNDEFINED);
              }
            }
            // ready marks a recognized sentence for NmeaEvent; the GSA branch does not raise
            // PositionEvent.
            ready = true ;
          }
          else if (isMsg( this.aLineBuf[0], "$--GGA")) {
            // Fewer than 10 fields skips the whole sentence, including hasUTC, the label refresh
            // and NmeaEvent.
            if ( this.aLineBuf.Count < 10 ) return ;
            hasUTC = true;
            try {
              string s = this.aLineBuf[ 1 ];
              int hr, mi, se ;
              if ( LorlaRel.RTL.__Global.IsStringEmpty( s ) ) throw new Exception();
              // Reads hhmmss from the first six characters and ignores any fraction: "123519.00"
              // gives 12:35:19. The date comes from the local clock because GGA carries none.
              hr = LorlaRel.RTL.__Global.StrToInt( LorlaRel.RTL.__Global.Copy( s, 0, 2 ) ) ;
              mi = LorlaRel.RTL.__Global.StrToInt( LorlaRel.RTL.__Global.Copy( s, 2, 2 ) ) ;
              se = LorlaRel.RTL.__Global.StrToInt( LorlaRel.RTL.__Global.Copy( s, 4, 2 ) ) ;
              ushort yr, mo, da;
              LorlaRel.RTL.__Global.DecodeDate(LorlaRel.RTL.__Global.Now(), out yr, out mo, out da);
              last_assigned = new System.DateTime(yr, mo, da, hr, mi, se);
              // Convert.ToString formats the DateTime with the current culture's default pattern.
              this.t_time = Convert.ToString(PositionTime);
            }
            catch ( Exception e ) {
              // Any failure, including an hour over 23 that the DateTime constructor rejects,
              // resets the time to DateTime(0).
              last_assigned = new global::System.DateTime( 0 );
              this.t_time = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_UNDEFINED);
            }
            // assigned_ is stamped on every GGA of sufficient length, even when its time or
            // position fields fail, so checkTime shows green as long as sentences keep arriving.
            assigned_ = LorlaRel.RTL.__Global.Now();
            try {
              string s = this.aLineBuf[ 2 ];
              int p ;
              string d1, d2 ;
              if ( LorlaRel.RTL.__Global.IsStringEmpty( s ) ) throw new Exception();
              // Splits ddmm.mmmm at the dot: degrees are everything before the two minute digits.
              // For "4807.038", p is 4, d1 is "48" and d2 is "07.038", so the result is 48 +
              // 7.038/60 = 48.1173°, about 0.8398 rad.
              p = LorlaRel.RTL.__Global.Pos( new string(('.'),1), s ) ;
              d1 = LorlaRel.RTL.__Global.Copy( s, 0, p-2-0 ) ;
              d2 = LorlaRel.RTL.__Global.Copy( s, p-2, 255 ) ;
              fLat = LorlaRel.RTL.__Global.DotStrToFloat( d1 ) * Math.PI / 180 + LorlaRel.RTL.__Global.DotStrToFloat( d2 ) * Math.PI / 180 / 60  ;
              // Only an exact "S" negates; any other hemisphere text, including empty, leaves the
              // value positive.
              if ( this.aLineBuf[ 3 ] == new string(('S'),1) ) fLat = -fLat ;
              this.t_lat = LorlaRel.NDK.__Global.GisLatitudeToStr( Latitude ) ;
            }
            catch ( Exception e ) {
              fLat = 0 ;
              this.t_lat = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_UNDEFINED);
            }
            try {
              string s = this.aLineBuf[ 4 ];
              int p ;
              string d1, d2 ;
              if ( LorlaRel.RTL.__Global.IsStringEmpty( s ) ) throw new Exception();
              // Longitude uses the same dot split, so three-digit degrees work too: "01131.000"
              // gives p 5, d1 "011" and d2 "31.000", that is 11.5167°, about 0.2010 rad.
              p = LorlaRel.RTL.__Global.Pos( new string(('.'),1), s ) ;
              d1 = LorlaRel.RTL.__Global.Copy( s, 0, p-2-0 ) ;
              d2 = LorlaRel.RTL.__Global.Copy( s, p-2, 255 ) ;
              fLong = LorlaRel.RTL.__Global.DotStrToFloat( d1 ) * Math.PI / 180 + LorlaRel.RTL.__Global.DotStrToFloat( d2 ) * Math.PI / 180 / 60  ;
              if ( this.aLineBuf[ 5 ] == new string(('W'),1) ) fLong = -fLong ;
              this.t_long = LorlaRel.NDK.__Global.GisLongitudeToStr( Longitude ) ;
            }
            catch ( Exception e ) {
              fLong = 0 ;
              this.t_long = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_UNDEFINED);
            }
            try {
              string s = this.aLineBuf[ 7 ];
              if ( LorlaRel.RTL.__Global.IsStringEmpty( s ) ) throw new Exception();
              // The GGA satellite count, field 7, overwrites any count a GSA sentence produced.
              this.nsats = LorlaRel.RTL.__Global.StrToInt( s ) ;
              this.t_sat = LorlaRel.RTL.__Global.Format( "%10d", new object[] { this.nsats } );
            }
            catch ( Exception e ) {
              this.nsats = 0 ;
              this.t_sat = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_UNDEFINED);
            }
            try {
              string s = this.aLineBuf[ 8 ];
              if ( LorlaRel.RTL.__Global.IsStringEmpty( s ) ) throw new Exception();
              // Field 8 becomes PositionPrec and is shown as "%11.1f m"; in location mode
              // checkLocation fills this field with the watcher's accuracy.
              this.prec_val = LorlaRel.RTL.__Global.DotStrToFloat( s );
              this.t_prec = LorlaRel.RTL.__Global.Format( "%11.1f m", new object[] { PositionPrec } );
            }
            catch ( Exception e ) {
              this.prec_val = 99;
              t_prec = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_UNDEFINED);
            }
            try {
              string s = this.aLineBuf[ 9 ];
              if ( LorlaRel.RTL.__Global.IsStringEmpty( s ) ) throw new Exception();
              // Field 9 holds altitude; the units field after it is not read.
              this.alt = LorlaRel.RTL.__Global.DotStrToFloat( s ); ;
              this.t_alt = LorlaRel.RTL.__Global.Format( "%11.1f m", new object[] { Altitude } ); ;
            }
            catch ( Exception e ) {
              this.alt = 0 ;
              this.t_alt = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_UNDEFINED);
            }
            // PositionEvent is posted only after GGA or RMC, once their fields are stored.
            if (this.fPositionEvent != null)
              Async(3, new System.EventArgs());
            ready = true;
          }
          else if (isMsg( this.aLineBuf[ 0 ], "$--RMC" )) {
            if ( this.aLineBuf.Count < 7 ) return ;
            try {
              string s = this.aLineBuf[ 7 ];
              if ( LorlaRel.RTL.__Global.IsStringEmpty( s ) ) throw new Exception();
              // Knots times 1.852 gives km/h: 22.4 kn becomes 41.4848, shown as "41.5 km/h".
              this.fsogIn = LorlaRel.RTL.__Global.DotStrToFloat( s ) * 1.852 ;
              this.t_speed = LorlaRel.RTL.__Global.Format( "%11.1f km/h", new object[] { Speed } ) ;
            }
            catch ( Exception e ) {
              this.fsogIn = -1 ;
              this.t_speed = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_UNDEFINED);
            }
            try {
              string s = this.aLineBuf[ 8 ];
              if ( LorlaRel.RTL.__Global.IsStringEmpty( s ) ) throw new Exception();
              this.cog = LorlaRel.RTL.__Global.DotStrToFloat( s ) ;
              // A course of exactly 360 is routed to the catch, so it is shown as undefined like a
              // missing value.
              if (Course == 360)
                throw new Exception();
              // "%3.0f" plus a degree sign: 84.4 is shown as " 84°".
              this.t_course = LorlaRel.RTL.__Global.Format( "%3.0f",
                new object[] { Course }
              ) ;
              this.t_course = this.t_course + new string(('\u00B0'),1);
            }
            catch ( Exception e ) {
              this.cog = 360 ;
              this.t_course = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_UNDEFINED);
            }
            // RMC supplies time, date and position only until a GGA sets hasUTC; speed and course
            // above are always taken.
            if ( !hasUTC ) {
              try {
                string s = aLineBuf[ 1 ];
                int hr, mi, se ;
                if ( LorlaRel.RTL.__Global.IsStringEmpty( s ) ) throw new Exception();
                hr = LorlaRel.RTL.__Global.StrToInt( LorlaRel.RTL.__Global.Copy( s, 0, 2 ) ) ;
                mi = LorlaRel.RTL.__Global.StrToInt( LorlaRel.RTL.__Global.Copy( s, 2, 2 ) ) ;
                se = LorlaRel.RTL.__Global.StrToInt( LorlaRel.RTL.__Global.Copy( s, 4, 2 ) ) ;
                s = aLineBuf[ 9 ];
                if ( LorlaRel.RTL.__Global.IsStringEmpty( s ) ) throw new Exception();
                ushort d, m, y;
                // Date field 9 is ddmmyy; two-digit years below 80 get 2000 added and the rest
                // 1900.
                d = (ushort)LorlaRel.RTL.__Global.StrToInt( LorlaRel.RTL.__Global.Copy( s, 0, 2 ) ) ;
                m = (ushort)LorlaRel.RTL.__Global.StrToInt( LorlaRel.RTL.__Global.Copy( s, 2, 2 ) ) ;
                y = (ushort)LorlaRel.RTL.__Global.StrToInt( LorlaRel.RTL.__Global.Copy( s, 4, 2 ) ) ;
                if (y < 80)
                  y = (ushort)(y + 2000);
                else
                  y = (ushort)(y + 1900);

                // Out-of-range parts such as month 0 make the DateTime constructor throw, which
                // lands in the catch and gives DateTime(0).
                last_assigned = new System.DateTime(y, m, d, hr, mi, se);
                this.t_time = Convert.ToString(PositionTime);
              }
              catch ( Exception e ) {
                last_assigned = new global::System.DateTime( 0 );
                this.t_time = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_UNDEFINED);
              }
              // As in GGA, assigned_ is stamped even when the time fields fail.
              assigned_ = LorlaRel.RTL.__Global.Now();
              try {
                string s = this.aLineBuf[ 3 ];
                int p ;
                string d1, d2 ;
                if ( LorlaRel.RTL.__Global.IsStringEmpty( s ) ) throw new Exception();
                p = LorlaRel.RTL.__Global.Pos( new string(('.'),1), s ) ;
                d1 = LorlaRel.RTL.__Global.Copy( s, 0, p-2-0 ) ;
                d2 = LorlaRel.RTL.__Global.Copy( s, p-2, 255 ) ;
                fLat = LorlaRel.RTL.__Global.DotStrToFloat( d1 ) * Math.PI / 180 + LorlaRel.RTL.__Global.DotStrToFloat( d2 ) * Math.PI / 180 / 60  ;
                if ( this.aLineBuf[ 4 ] == new string(('S'),1) ) fLat = -fLat ;
                this.t_lat = LorlaRel.NDK.__Global.GisLatitudeToStr( Latitude ) ;
              }
              catch ( Exception e ) {
                fLat = 0 ;
                this.t_lat = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_UNDEFINED);
              }
              try {
                string s = this.aLineBuf[ 5 ];
                int p ;
                string d1, d2 ;
                if ( LorlaRel.RTL.__Global.IsStringEmpty( s ) ) throw new Exception();
                p = LorlaRel.RTL.__Global.Pos( new string(('.'),1), s ) ;
                d1 = LorlaRel.RTL.__Global.Copy( s, 0, p-2-0 ) ;
                d2 = LorlaRel.RTL.__Global.Copy( s, p-2, 255 ) ;
                fLong = LorlaRel.RTL.__Global.DotStrToFloat( d1 ) * Math.PI / 180 + LorlaRel.RTL.__Global.DotStrToFloat( d2 ) * Math.PI / 180 / 60  ;
                if ( this.aLineBuf[ 6 ] == new string(('W'),1) ) fLong = -fLong ;
                this.t_long = LorlaRel.NDK.__Global.GisLongitudeToStr( Longitude ) ;
              }
              catch ( Exception e ) {
                fLong = 0 ;
                this.t_long = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_UNDEFINED);
              }
            }
            if (this.fPositionEvent != null)
              Async(3, new System.EventArgs());
            ready = true;
          }
          // Reached by every sentence that did not return early, including unrecognized ones, so
          // labels are refreshed after each such line.
          safeClear();
          // ready is false for unrecognized headers; handlers receive the field list object this
          // method uses.
          if ( fNmeaEvent != null )Async( 2, new DRAROVEL_GpsNmeaEventArgs( header, this.aLineBuf, ready ) );
        }
        catch ( Exception e ) {}
        finally {
          // Resets the field list and raw text for the next sentence; lineBufPart is left to the
          // next sentence's first character.
          this.aLineBuf.Clear();
          this.lineBufTotal.Length = 0;
        }
      }
      /// <summary>
      /// Green marks a fix stamped less than 5 s ago, as chosen by checkTime.
      /// </summary>
      internal void set_normal_value()
      {
        this.edit_time.ForeColor = Color.Green; ;
        this.edit_long.ForeColor = Color.Green; ;
        this.edit_lat.ForeColor = Color.Green; ;
        this.edit_prec.ForeColor = Color.Green; ;
        this.edit_alt.ForeColor = Color.Green; ;
        this.edit_speed.ForeColor = Color.Green; ;
        this.edit_course.ForeColor = Color.Green; ;
        this.edit_sat.ForeColor = Color.Green; ;
      }
      /// <summary>
      /// Red marks a last fix between 5 and 30 s old.
      /// </summary>
      internal void set_error_value()
      {
        this.edit_time.ForeColor = Color.Red; ;
        this.edit_long.ForeColor = Color.Red; ;
        this.edit_lat.ForeColor = Color.Red; ;
        this.edit_prec.ForeColor = Color.Red; ;
        this.edit_alt.ForeColor = Color.Red; ;
        this.edit_speed.ForeColor = Color.Red; ;
        this.edit_course.ForeColor = Color.Red; ;
        this.edit_sat.ForeColor = Color.Red; ;
      }
      /// <summary>
      /// Gray with the undefined resource text; used at startup, on each activation attempt, and
      /// once a fix is 30 s or more old. The next asyncTransmit overwrites the text but not the
      /// color.
      /// </summary>
      internal void set_undef_value()
      {
        this.edit_time.ForeColor = Color.Gray; ;
        this.edit_long.ForeColor = Color.Gray; ;
        this.edit_lat.ForeColor = Color.Gray; ;
        this.edit_prec.ForeColor = Color.Gray; ;
        this.edit_alt.ForeColor = Color.Gray; ;
        this.edit_speed.ForeColor = Color.Gray; ;
        this.edit_course.ForeColor = Color.Gray; ;
        this.edit_sat.ForeColor = Color.Gray; ;
        this.edit_time.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_UNDEFINED);
        this.edit_long.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_UNDEFINED);
        this.edit_lat.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_UNDEFINED);
        this.edit_prec.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_UNDEFINED);
        this.edit_alt.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_UNDEFINED);
        this.edit_speed.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_UNDEFINED);
        this.edit_course.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_UNDEFINED);
        this.edit_sat.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_UNDEFINED);
      }
      /// <summary>
      /// Port receive handler: feeds each character of the chunk to the splitter, so sentences
      /// split across chunks are joined through the buffer fields. An empty chunk is skipped by the
      /// i &lt; stop guard.
      /// </summary>
      protected internal void rxChar( object _sender,  string _string ) {
        DRAROVEL_GpsNmea oBuf = this ;
        int i ;
        i=0;
        int stop = LorlaRel.RTL.__Global.StringLast(_string) + 1;
        if ( i < stop )
        do {
          oBuf.procReceiveData(_string [i]);
          i++;
        }
        while (!(i == stop));
      }
      /// <summary>
      /// Colors labels by the age of assigned_: under 5 s green, under 30 s red, otherwise gray.
      /// For example, 12 s after the last GGA the labels turn red. Because the timer ticks every 3
      /// s, a color change can lag by up to 3 s.
      /// </summary>
      protected internal void checkTime( object _sender,  EventArgs _e ) {
        DRAROVEL_GpsNmea oBuf = this;
        if ( LorlaRel.RTL.__Global.Now() - assigned_ < new TimeSpan( 0, 0, 5 ) ) {
          oBuf.set_normal_value();
        }
        else if ( LorlaRel.RTL.__Global.Now() - assigned_ < new TimeSpan( 0, 0, 30 ) ) {
          oBuf.set_error_value();
        }
        else {
          oBuf.set_undef_value();
        }
      }
      /// <summary>
      /// Polls the watcher, encodes the reading as one RMC and one GGA sentence, and parses both
      /// through ParseMessage so location mode uses the same decoding and events as serial data.
      /// RMC goes first: it supplies speed and course, then GGA sets hasUTC and supplies time,
      /// position, precision and altitude.
      /// </summary>
      protected internal void checkLocation( object _sender,  EventArgs _e ) {
        DRAROVEL_GpsNmea oBuf = this ;
        double lat, long_, alt_, speed_, course_ ;
        string nmea_lat, nmea_long, hem_lat, hem_long ;
        double prec ;
        string precStr, altStr, courseStr, speedStr ;
        string dat, tim ;
        int deg = 0, min = 0, sec = 0, dec = 0, pn = 0;
        // An unknown location produces no sentences; the labels then age from green through red to
        // gray.
        if ( this.watcher.Position.Location.IsUnknown )
          return ;
        lat = this.watcher.Position.Location.Latitude;
        long_ = this.watcher.Position.Location.Longitude;
        // The larger of the vertical and horizontal accuracy is reported as precision; NaN becomes
        // 0 below.
        prec = Math.Max( this.watcher.Position.Location.VerticalAccuracy, this.watcher.Position.Location.HorizontalAccuracy ) ;
        alt_ = this.watcher.Position.Location.Altitude;
        speed_ = this.watcher.Position.Location.Speed;
        course_ = this.watcher.Position.Location.Course;
        // Missing latitude or longitude skips the whole update, while NaN altitude, speed or
        // course only leaves that field empty.
        if ( LorlaRel.RTL.__Global.IsNan( lat ) ) return ;
        if ( LorlaRel.RTL.__Global.IsNan( long_ ) ) return;
        if ( LorlaRel.RTL.__Global.IsNan( prec ) ) prec = 0;
        // Minutes are rebuilt from seconds as four decimal digits: 48°07'02.28" gives (2.28 ×
        // 10000 / 60) = 380, so "4807.0380", which the parser turns back into 48 + 7.038/60.
        // Degrees are not zero-padded, which the parser accepts because it splits at the dot.
        LorlaRel.NDK.__Global.GisDecodeLatitude(LorlaRel.RTL.__Global.DegToRad(lat), ref deg, ref min, ref sec, ref dec, ref pn, 2 );
        nmea_lat = LorlaRel.RTL.__Global.Format( "%d%.2d.%.4d", new object[] { deg, min, (int)LorlaRel.RTL.__Global.TruncS( ( sec + dec / 100d ) * 10000 / 60 ) } );
        if ( pn > 0 ) hem_lat = "N" ; else hem_lat = "S";
        LorlaRel.NDK.__Global.GisDecodeLongitude(LorlaRel.RTL.__Global.DegToRad(long_), ref deg, ref min, ref sec, ref dec, ref pn, 2 );
        nmea_long = LorlaRel.RTL.__Global.Format( "%d%.2d.%.4d", new object[] { deg, min, (int)LorlaRel.RTL.__Global.TruncS( ( sec + dec / 100d ) * 10000 / 60 ) } );
        if ( pn > 0 ) hem_long = "E" ; else hem_long = "W";
        // Values are written with DotFloatToStr so the parser's DotStrToFloat reads them back.
        precStr = LorlaRel.RTL.__Global.DotFloatToStr( LorlaRel.RTL.__Global.RoundTo(prec, -1) );
        if ( LorlaRel.RTL.__Global.IsNan( alt_ ) ) altStr = ""; else altStr = LorlaRel.RTL.__Global.DotFloatToStr( LorlaRel.RTL.__Global.RoundTo(alt_, -1) );
        if ( LorlaRel.RTL.__Global.IsNan( course_ ) ) courseStr = ""; else courseStr = LorlaRel.RTL.__Global.DotFloatToStr( LorlaRel.RTL.__Global.RoundTo(course_, -1) );
        // Converted from m/s to knots (×3.6/1.852) so that the RMC parser's ×1.852 yields km/h.
        if ( LorlaRel.RTL.__Global.IsNan( speed_ ) ) speedStr = ""; else speedStr =  LorlaRel.RTL.__Global.DotFloatToStr( LorlaRel.RTL.__Global.RoundTo(speed_*3.6/1.852, -1) );
        // Time and date are taken from the local clock in UTC and written in the HHMMSS and DDMMYY
        // layouts that the RMC parser reads as two-character slices.
        DateTime d = LorlaRel.RTL.__Global.Now().ToUniversalTime();
        tim = LorlaRel.RTL.__Global.FormatDateTime( "HHnnss", d );
        dat = LorlaRel.RTL.__Global.FormatDateTime( "DDMMYY", d );
        // RMC field order matches the parser: 1 time, 3 and 4 latitude, 5 and 6 longitude, 7
        // speed, 8 course, 9 date. The trailing comma commits the final "0" field.
        this.ParseMessage( LorlaRel.RTL.__Global.Format( "$GPRMC,%s,A,%s,%s,%s,%s,%s,%s,%s,0,", new object[]{ tim, nmea_lat, hem_lat, nmea_long, hem_long, speedStr, courseStr, dat }));
        // GGA fields: 1 time, 2 to 5 position, 8 precision, 9 altitude. Field 7 is left empty, so
        // in this mode nsats is 0 and the satellite label shows undefined.
        this.ParseMessage( LorlaRel.RTL.__Global.Format( "$GPGGA,%s,%s,%s,%s,%s,0,,%s,%s,,,",
                          new object[]{ tim, nmea_lat, hem_lat, nmea_long, hem_long, precStr, altStr } )) ;
      }
      /// <summary>
      /// Builds the child labels, timers, split buffers and serial port; the control starts in
      /// serial mode at 4800 baud with no watcher. The order matters: set_undef_value needs the
      /// labels, and the getters need comPort.
      /// </summary>
      internal void initialize(
          )
      {
        DRAROVEL_GpsNmea oBuf = this;
        this.base_object = new DRAROVEL_Object();
        this.Width = 100;
        this.Height = 100;
        this.Text = new string(' ', 1);
        this.t_time = "";
        this.t_long = "";
        this.t_lat = "";
        this.t_alt = "";
        this.t_speed = "";
        this.t_prec = "";
        this.t_course = "";
        this.t_sat = "";
        this.label_time = new Label();
        this.edit_time = new Label();
        this.label_long = new Label();
        this.edit_long = new Label();
        this.label_lat = new Label();
        this.edit_lat = new Label();
        this.edit_alt = new Label();
        this.edit_speed = new Label();
        this.edit_course = new Label();
        this.edit_prec = new Label();
        this.edit_sat = new Label();
        this.label_prec = new Label();
        this.label_alt = new Label();
        this.label_speed = new Label();
        this.label_course = new Label();
        this.label_sat = new Label();
        this.Controls.Add(this.edit_time);
        this.Controls.Add(this.label_time);
        this.Controls.Add(this.label_long);
        this.Controls.Add(this.edit_long);
        this.Controls.Add(this.label_lat);
        this.Controls.Add(this.edit_lat);
        this.Controls.Add(this.label_prec);
        this.Controls.Add(this.edit_prec);
        this.Controls.Add(this.label_alt);
        this.Controls.Add(this.edit_alt);
        this.Controls.Add(this.label_speed);
        this.Controls.Add(this.edit_speed);
        this.Controls.Add(this.label_course);
        this.Controls.Add(this.edit_course);
        this.Controls.Add(this.label_sat);
        this.Controls.Add(this.edit_sat);
        this.label_time.AutoSize = true;
        this.edit_time.AutoSize = true;
        this.label_long.AutoSize = true;
        this.edit_long.AutoSize = true;
        this.label_lat.AutoSize = true;
        this.edit_lat.AutoSize = true;
        this.edit_alt.AutoSize = true;
        this.edit_speed.AutoSize = true;
        this.edit_course.AutoSize = true;
        this.edit_prec.AutoSize = true;
        this.edit_sat.AutoSize = true;
        this.label_prec.AutoSize = true;
        this.label_alt.AutoSize = true;
        this.label_speed.AutoSize = true;
        this.label_course.AutoSize = true;
        this.label_sat.AutoSize = true;
        // The labels exist by now, so they can start gray with undefined text.
        this.set_undef_value();
        // A temporary position only; OnPaint recomputes every label position.
        this.edit_course.Left = 10;
        this.edit_course.Top = 10;
        this.timer1 = new global::System.Windows.Forms.Timer();
        timer1.Tick += checkTime;
        this.timer1.Interval = 3000;
        this.timer1.Enabled = true;
        this.timer2 = new global::System.Windows.Forms.Timer();
        timer2.Tick += checkLocation;
        this.timer2.Interval = 1000;
        this.timer2.Enabled = false;
        this.aLineBuf = new LorlaRel.RTL.TStringList();
        this.lineBufTotal = new StringBuilder();
        this.lineBufPart = new StringBuilder();
        this.fTimeout = 1000;
        this.last_assigned = new global::System.DateTime( 0 );
        this.assigned_ = new global::System.DateTime( 0 );
        this.prec_val = 0 ;
        this.fLong = 0 ;
        this.fLat = 0 ;
        this.alt = 0 ;
        this.nsats = 0 ;
        // The port is created here and its receive handler hooked, so incoming characters reach
        // rxChar as soon as the port is activated.
        comPort = new Internal.GpsComPort();
        (comPort as Internal.GpsComPort).BaudRate = 4800;
        (comPort as Internal.GpsComPort).RxChar += rxChar;
        this.watcher = null;
        this.fUseWinLoc = false;
        this.deinitialized = false;
      }
      /// <summary>
      /// Tears down in dependency order: Active goes false first while the port, timers and watcher
      /// still exist, because fset_Active uses them. Handlers are unhooked before their sources are
      /// freed.
      /// </summary>
      internal void deinitialize(
          )
      {
        DRAROVEL_GpsNmea oBuf = this;
        this.deinitialized = true;
        this.Active = false;
        (comPort as Internal.GpsComPort).RxChar -= rxChar;
        LorlaRel.RTL.__Global.FreeObjectNotNil( comPort as Internal.GpsComPort );
        { object copyVal=(object)this.aLineBuf ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.aLineBuf =(LorlaRel.RTL.TStringList)copyVal;}
        { object copyVal=(object)this.lineBufTotal ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.lineBufTotal =(System.Text.StringBuilder)copyVal;}
        { object copyVal=(object)this.lineBufPart ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.lineBufPart =(System.Text.StringBuilder)copyVal;}
        // Tick handlers are removed before each timer is freed.
        this.timer1.Tick -= checkTime;
        { object copyVal=(object)this.timer1 ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.timer1 =(global::System.Windows.Forms.Timer)copyVal;}
        this.timer2.Tick -= checkLocation;
        { object copyVal=(object)this.timer2 ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.timer2 =(global::System.Windows.Forms.Timer)copyVal;}
        { object copyVal=(object)this.watcher ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.watcher =(global::System.Device.Location.GeoCoordinateWatcher)copyVal;}
        { object copyVal=(object)this.label_time ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.label_time =(global::System.Windows.Forms.Label)copyVal;}
        { object copyVal=(object)this.edit_time ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.edit_time =(global::System.Windows.Forms.Label)copyVal;}
        { object copyVal=(object)this.label_long ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.label_long =(global::System.Windows.Forms.Label)copyVal;}
        { object copyVal=(object)this.edit_long ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.edit_long =(global::System.Windows.Forms.Label)copyVal;}
        { object copyVal=(object)this.label_lat ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.label_lat =(global::System.Windows.Forms.Label)copyVal;}
        { object copyVal=(object)this.edit_lat ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.edit_lat =(global::System.Windows.Forms.Label)copyVal;}
        { object copyVal=(object)this.edit_alt ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.edit_alt =(global::System.Windows.Forms.Label)copyVal;}
        { object copyVal=(object)this.edit_speed ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.edit_speed =(global::System.Windows.Forms.Label)copyVal;}
        { object copyVal=(object)this.edit_course ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.edit_course =(global::System.Windows.Forms.Label)copyVal;}
        { object copyVal=(object)this.edit_prec ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.edit_prec =(global::System.Windows.Forms.Label)copyVal;}
        { object copyVal=(object)this.edit_sat ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.edit_sat =(global::System.Windows.Forms.Label)copyVal;}
        { object copyVal=(object)this.label_prec ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.label_prec =(global::System.Windows.Forms.Label)copyVal;}
        { object copyVal=(object)this.label_alt ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.label_alt =(global::System.Windows.Forms.Label)copyVal;}
        { object copyVal=(object)this.label_speed ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.label_speed =(global::System.Windows.Forms.Label)copyVal;}
        { object copyVal=(object)this.label_course ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.label_course =(global::System.Windows.Forms.Label)copyVal;}
        { object copyVal=(object)this.label_sat ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.label_sat =(global::System.Windows.Forms.Label)copyVal;}
        { object copyVal=(object)this.base_object ; LorlaRel.RTL.__Global.FreeObject( ref copyVal); this.base_object =(DRAROVEL_Object)copyVal;}
      }
      internal void customInitialize(
          )
      {
      }
      /// <summary>
      /// deinitialize runs at most once, guarded by deinitialized, before the base panel is
      /// disposed.
      /// </summary>
      protected override void
        Dispose(bool _disposing)
      {
        DRAROVEL_GpsNmea oBuf = this;
        if (!deinitialized)
            oBuf.deinitialize() ;
        if( _disposing && (components != null) )
          components.Dispose();

        base.Dispose(_disposing);
      }

      /// <summary>
      ///   GPS NMEA component.
      /// </summary>
      public DRAROVEL_GpsNmea(  ) : base(  ) {
        // Library setup runs before initialize builds the child controls; customInitialize is
        // empty.
        dz.Initialize();
        Internal.SkiaSetup.Initialize();
        components = null;
        customInitialize();
        initialize();
      }

      /// <summary>
      /// Sets the caption texts and lays out two columns on every paint. Captions sit at x = 10,
      /// and values sit at the widest caption width plus 25: a widest caption of 70 px puts values
      /// at x = 95. Rows start at y = 10, each below the previous one by its height plus 5.
      /// </summary>
      protected override void
        OnPaint(PaintEventArgs _e)
      {
        base.OnPaint(_e);

        // Captions get their text before widths are read, because AutoSize widths depend on the
        // text.
        this.label_time.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_TIME);
        this.label_long.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_LONGITUDE);
        this.label_lat.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_LATITUDE);
        this.label_prec.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_PRECISION);
        this.label_alt.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_ALTITUDE);
        this.label_speed.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_SPEED);
        this.label_course.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_COURSE);
        this.label_sat.Text = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_GPS_SATELLITES);

        {
          int dist, wl, wc ;
          dist = 10;
          label_time.Left = dist;
          label_long.Left = dist;
          label_lat.Left = dist;
          label_prec.Left = dist;
          label_alt.Left = dist;
          label_speed.Left = dist;
          label_course.Left = dist;
          label_sat.Left = dist;
          wl = 0;
          wl = LorlaRel.RTL.__Global.Max( wl, label_time.Width );
          wl = LorlaRel.RTL.__Global.Max( wl, label_long.Width );
          wl = LorlaRel.RTL.__Global.Max( wl, label_lat.Width );
          wl = LorlaRel.RTL.__Global.Max( wl, label_prec.Width );
          wl = LorlaRel.RTL.__Global.Max( wl, label_alt.Width );
          wl = LorlaRel.RTL.__Global.Max( wl, label_speed.Width );
          wl = LorlaRel.RTL.__Global.Max( wl, label_course.Width );
          wl = LorlaRel.RTL.__Global.Max( wl, label_sat.Width );
          dist = 25;
          edit_time.Left = wl + dist;
          edit_long.Left = wl + dist;
          edit_lat.Left = wl + dist;
          edit_prec.Left = wl + dist;
          edit_alt.Left = wl + dist;
          edit_speed.Left = wl + dist;
          edit_course.Left = wl + dist;
          edit_sat.Left = wl + dist;
          wc = 5;
          label_time .Top = 10;
          label_long.Top = label_time.Top + label_time.Height + wc ;
          label_lat.Top = label_long.Top + label_long.Height + wc ;
          label_prec.Top = label_lat.Top + label_lat.Height + wc ;
          label_alt.Top = label_prec.Top + label_prec.Height + wc ;
          label_speed.Top = label_alt.Top + label_alt.Height + wc ;
          label_course.Top = label_speed.Top + label_speed.Height + wc ;
          label_sat.Top = label_course.Top + label_course.Height + wc ;
          edit_time.Top = label_time.Top ;
          edit_long.Top = label_long.Top ;
          edit_lat.Top = label_lat.Top ;
          edit_prec.Top = label_prec.Top ;
          edit_alt.Top = label_alt.Top ;
          edit_speed.Top = label_speed.Top ;
          edit_course.Top = label_course.Top ;
          edit_sat.Top = label_sat.Top ;
        }
      }


      //
      // ——— Public ———

      /// <summary>
      ///   Parse GPS messages.
      /// </summary>
      /// <param name="_message">
      ///  message text
      /// </param>
      public void ParseMessage(
         string _message
         )
      {
        DRAROVEL_GpsNmea oBuf = this;
        int i ;
        i=0;
        int stop = LorlaRel.RTL.__Global.StringLast(_message) + 1;
        if ( i < stop )
        do {
          if (_message [i] == '\r')
            break;
          oBuf.procReceiveData (_message [i]);
          i++;
        }
        while (!(i == stop));
        // If the message ended with a bare LF, that LF already processed the sentence and this CR
        // finds an empty buffer.
        oBuf.procReceiveData ('\r');
      }

      /// <summary>
      ///   Parse NMEA file content.
      /// </summary>
      /// <param name="_text">
      ///  full file content
      ///  (can be obtained as StreamReader.ReadToEnd())
      /// </param>
      public void ParseText(
         string _text
         )
      {
        DRAROVEL_GpsNmea oBuf = this ;
        int i ;
        i=0;
        int stop = LorlaRel.RTL.__Global.StringLast(_text) + 1;
        if ( i < stop )
        do {
          oBuf.procReceiveData(_text [i]);
          // DoEvents after each character lets the posted label refreshes and events run while a
          // long text is parsed on the UI thread.
          global::System.Windows.Forms.Application.DoEvents();
          i++;
        }
        while (!(i == stop));
      }


      //
      // —————————


      //
      // Properties
      //
      #region Properties

      [Browsable(false)]
      public bool Active {
          // In location mode, setting Active true can still leave it false when the watcher
          // reports Disabled.
          get { return fget_Active(); }

          set { fset_Active( value ); }
      }

      [Browsable(false)]
      public double Longitude {
          // Radians, negative west of Greenwich; 0 when the last field failed.
          get { return fLong; }

      }

      [Browsable(false)]
      public double Latitude {
          // Radians, negative in the southern hemisphere; 0 when the last field failed.
          get { return fLat; }

      }

      [Browsable(false)]
      public double Speed {
          // km/h; -1 when the last RMC speed field was missing.
          get { return fsogIn; }

      }

      [Browsable(false)]
      public double Course {
          // Degrees; 360 means undefined.
          get { return cog; }

      }

      [Browsable(false)]
      public double Altitude {
          // Altitude as parsed from GGA field 9; 0 when missing.
          get { return alt; }

      }

      [Browsable(false)]
      public int Satellites {
          // Comes from GSA slot counting or GGA field 7, whichever sentence was parsed last.
          get { return nsats; }

      }
      
      /// <summary>
      ///   Time information. Updated after PositionEvent.
      /// </summary>
      public string TimeValTxt {
          get { return fget_TimeVal(); }

      }

      /// <summary>
      ///   Longitude information. Updated after PositionEvent.
      /// </summary>
      public string LongValTxt {
          get { return fget_LongVal(); }

      }

      /// <summary>
      ///   Latitude information. Updated after PositionEvent.
      /// </summary>
      public string LatValTxt {
          get { return fget_LatVal(); }

      }

      /// <summary>
      ///   Altitude information. Updated after PositionEvent.
      /// </summary>
      public string AltValTxt {
          get { return fget_AltVal(); }

      }

      /// <summary>
      ///   Speed information. Updated after PositionEvent.
      /// </summary>
      public string SpeedValTxt {
          get { return fget_SpeedVal(); }

      }

      /// <summary>
      ///   Course information. Updated after PositionEvent.
      /// </summary>
      public string CourseValTxt {
          get { return fget_CourseVal(); }

      }

      /// <summary>
      ///   Satellites information. Updated after PositionEvent.
      /// </summary>
      public string SatValTxt {
          get { return fget_SatVal(); }

      }

      /// <summary>
      ///   Precision information. Updated after PositionEvent.
      /// </summary>
      public string PrecValTxt {
          get { return fget_PrecVal(); }

      }

      /// <summary>
      ///   The valid lifetime between each position message [in miliseconds].
      /// </summary>
      public int Timeout {
          // Stored only; it reaches the port on the next Active assignment in serial mode.
          get { return fTimeout; }

          set { fTimeout = value; }
      }
      
      /// <summary>
      /// COM port number; 0 uses the Windows location service.
      /// The active state is kept when the port is changed.
      /// </summary>
      public int Com
      {
        // Setting the value deactivates, switches source and restores the active state through
        // fset_Com.
        get { return fget_Com(); }
        set { fset_Com(value); }
      }

      /// <summary>
      /// BaudRate.
      /// </summary>
      public int BaudRate
      {
        // Reads 0 and ignores writes while Com is 0.
        get { return fget_BaudRate(); }
        set { fset_BaudRate(value); }
      }

      /// <summary>
      ///   Time of last GPS position message received.
      /// </summary>
      [Browsable(false)]
      public global::System.DateTime PositionTime {
          // DateTime(0) until a time field has been parsed, or after one fails.
          get { return last_assigned; }

      }

      /// <summary>
      ///   Precision of last GPS position message received (in meters).
      /// </summary>
      [Browsable(false)]
      public double PositionPrec {
          // 99 after a failed precision field and 0 before any was read.
          get { return prec_val; }

      }
      #endregion


      //
      // Events
      //
      #region Events
      /// <summary>
      ///   Position message event.
      /// </summary>
      public event EventHandler PositionEvent {
        // The handlers are invoked later by Fire on the UI thread, not during parsing.
        add     { fPositionEvent = global::System.Delegate.Combine(fPositionEvent, value) as EventHandler; }
        remove { fPositionEvent = global::System.Delegate.Remove(fPositionEvent, value) as EventHandler; }
      }

      /// <summary>
      ///   Nmea decomposition event.
      /// </summary>
      public event DRAROVEL_GpsNmeaEvent NmeaEvent {
        add { fNmeaEvent = global::System.Delegate.Combine(fNmeaEvent, value) as DRAROVEL_GpsNmeaEvent; }
        remove { fNmeaEvent = global::System.Delegate.Remove(fNmeaEvent, value) as DRAROVEL_GpsNmeaEvent; }
      }

      /// <summary>
      ///   Nmea message event.
      /// </summary>
      public event DRAROVEL_GpsNmeaMessageEvent NmeaMessageEvent {
        add { fNmeaMessageEvent = global::System.Delegate.Combine(fNmeaMessageEvent, value) as DRAROVEL_GpsNmeaMessageEvent; }
        remove { fNmeaMessageEvent = global::System.Delegate.Remove(fNmeaMessageEvent, value) as DRAROVEL_GpsNmeaMessageEvent; }
      }

      
      #endregion


      //
      // Utilities
      //
      
      #region Utilities

      internal void Async(int t, EventArgs e)
      {
          // BeginInvoke posts Fire to the thread owning the control's window handle and needs that
          // handle to exist; inside processBuffer any exception it throws is swallowed by the
          // surrounding catch.
          this.BeginInvoke(new Action<int, EventArgs>(Fire), new object[] { t, e });
      }

      
      internal void safeClear()
      {
          // Posts asyncTransmit so the labels are written on the UI thread.
          this.BeginInvoke(new MethodInvoker(asyncTransmit));
      }

      /// <summary>
      /// Header match for NMEA sentence types: lengths must be equal, then characters are compared
      /// from last to first, with '-' in the sample matching anything. "$GNGGA" matches "$--GGA",
      /// while "$GPGGAX" fails on length.
      /// </summary>
      internal bool isMsg( string msg, string sample ) {
        int i ;
        bool result = false ;

        int stop ;
        stop = LorlaRel.RTL.__Global.StringLast( msg );
        if ( stop != LorlaRel.RTL.__Global.StringLast( sample ) )
          return result ;
        i = stop;
        while ( i >= 0 ) {
          if ( sample[i] == '-' ) {}
          else if ( msg[i] != sample[i] ) return result;
          i--;
        }
        result = true ;
        return result;
      }
      #endregion

      
    }
}
