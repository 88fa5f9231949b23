using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;

#pragma warning disable JSE0005
#pragma warning disable 1591
#pragma warning disable CS1591        // Missing XML comment for publicly visible type or member
#pragma warning disable IDE1006       // Naming Styles

namespace LorlaRel.RTL
{
    public static class TStreamExtender
    {
        /// <summary>
        /// Length throws on streams that cannot seek.
        /// </summary>
        public static long Size( this Stream _part )
        {
            return _part.Length ;
        }

        public static void SetSize( this Stream _part, long _size )
        {
            _part.SetLength( _size );
        }

        public static int Read( this Stream _part, byte[] _buffer, int _count )
        {
            return _part.Read( _buffer, 0, _count );
        }

        /// <summary>
        /// Any exception is swallowed and reported as 0. A partial write before the failure is
        /// still reported as 0.
        /// </summary>
        public static int Write( this Stream _part, byte[] _buffer, int _count )
        {
            try
            {
                _part.Write( _buffer, 0, _count );
                return _count;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Delegates to Read, which fills from offset 0. The ref parameter is never reassigned.
        /// </summary>
        public static int ReadBuffer (this Stream _part, ref byte[] _buffer, int _count)
        {
            return _part.Read( _buffer, _count );
        }

        public static int WriteBuffer( this Stream _part, byte[] _buffer, int _count )
        {
            return _part.Write( _buffer, _count );
        }

        /// <summary>
        /// Copies _count bytes in blocks of at most 60 KiB (61440 bytes). A _count of 0 means the
        /// whole source: the source is rewound and its full length is used. For example, 150000
        /// bytes copy as 61440, 61440 and 27120. The return value is the number of bytes actually
        /// moved, which is less than the requested count if the source ends early or a write fails.
        /// </summary>
        public static long CopyFrom( this Stream _part, Stream _source, long _count )
        {
            if ( _count == 0 )
            {
                _source.Position = 0;
                _count = _source.Length;
            }

            int block;
            const int MAX_SECTION_SIZE = 60 * 1024;
            long _result = _count;
            if ( _count > MAX_SECTION_SIZE )
                block = MAX_SECTION_SIZE;
            else
                block = (int)_count;

            byte[] _buffer = new byte[block] ;
            // Each block writes only the bytes that Read returned. The copy stops when the source
            // ends or a write fails.
            while ( _count != 0 )
            {
                if ( _count < block )
                    block = (int)_count;

                int read = _source.ReadBuffer( ref _buffer, block );
                if ( read <= 0 || _part.WriteBuffer( _buffer, read ) != read )
                    break;

                _count -= read;
            }//while (_count != 0)

            return _result - _count;
        }



    }

    /// <summary>
    /// Class for memory streams.
    /// </summary>
    public static class TMemoryStreamExtender
    {
        /// <summary>
        /// Get memory.
        /// </summary>
        /// <returns>
        /// Memory buffer
        /// </returns>
        public static byte[] Memory(this MemoryStream _part)
        {
            // GetBuffer exposes the whole internal array. It can be longer than Length, and it
            // throws if the stream was created without a publicly visible buffer.
            return _part.GetBuffer();
        }
    }

    /// <summary>
    /// Structure for bitmaps.
    /// </summary>
    public struct TBitmapInfo
    {
        /// <summary>
        /// Header.
        /// </summary>
        public TBitmapInfoHeader bmiHeader;

        /// <summary>
        /// Colour map.
        /// </summary>
        public uint[] bmiColors;

        /// <summary>
        /// Create default info header.
        /// </summary>
        public TBitmapInfo()
        {
            // The colour table always holds 256 entries, whatever the bit depth.
            bmiColors = new uint[256];
        }
    }

    /// <summary>
    /// Stream that forwards everything to FStream and adds typed little-endian read and write
    /// helpers. The typed helpers return the byte size they handled, or 0 on failure, instead of
    /// throwing.
    /// </summary>
    public class DRAROVEL_BaseStream : Stream
    {
        #region privates

        /// <summary>
        /// Returns the distance actually moved, not the distance requested. For example, a seek
        /// from 10 by 5 returns 5, even if the seek ends past the end of the stream.
        /// </summary>
        internal int doSeekRelative( int _distance )
        {
            long pos = FStream.Position;
            int res = (int)( this.Seek(_distance, SeekOrigin.Current) - pos ) ;
            return res ;
        }
        #endregion privates

        /// <summary>
        /// Used stream.
        /// </summary>
        protected internal Stream            FStream ;
        /// <summary>
        /// Flag to dispose the stream on destroy.
        /// </summary>
        protected internal bool              FStreamDispose ;
        /// <summary>
        /// Created lazily over this wrapper, not over FStream, so the reader's position stays tied
        /// to the wrapper's Seek. BinaryReader may buffer ahead for chars.
        /// </summary>
        internal BinaryReader                FBinReader ;
        internal BinaryWriter                FBinWriter ;

        #region Property internals
        protected internal virtual bool fget_CanRead()
        {
            return FStream.CanRead ;
        }

        protected internal virtual bool fget_CanSeek()
        {
            return FStream.CanSeek ;
        }

        protected internal virtual bool fget_CanWrite()
        {
            return FStream.CanWrite ;
        }

        protected internal virtual long fget_Length()
        {
            // Finds the length by seeking to the end and then restoring the position. This needs a
            // seekable stream, and the restore is skipped if the second seek throws.
            long pos = FStream.Seek(0, SeekOrigin.Current);
            long val = FStream.Seek(0, SeekOrigin.End);
            FStream.Seek(pos, SeekOrigin.Begin);
            return val;
        }

        protected internal virtual long fget_Position()
        {
            return FStream.Seek( 0, SeekOrigin.Current ) ;
        }

        protected internal virtual void fset_Position( long _i )
        {
            FStream.Seek( _i, SeekOrigin.Begin ) ;
        }
        #endregion Property internals

        #region Constructors
        /// <summary>
        /// Constructor default.
        /// </summary>
        public DRAROVEL_BaseStream()
        {
            // The default constructor leaves FStream null. A subclass must assign it before any
            // member is used, and the wrapper owns and disposes it.
            FStreamDispose = true ;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_stream">
        /// Stream.
        /// </param>
        public DRAROVEL_BaseStream( Stream _stream )
        {
            // The caller keeps ownership of a stream passed in here, so it is not closed on
            // dispose.
            FStreamDispose = false ;
            FStream = _stream ;
        }
        #endregion Constructors

        #region Destructor
        protected override void Dispose(bool _disposing)
        {
            // Managed members are released only on explicit Dispose, not from a finalizer.
            if ( _disposing )
                doDestroy() ;
            base.Dispose(_disposing);
        }

        /// <summary>
        /// Actual object destructor.
        /// </summary>
        protected internal virtual void doDestroy()
        {
            // Clearing the flag prevents a second close if doDestroy runs again.
            if ( FStreamDispose )
            {
                FStream.Close();
                FStream = __Global.FreeObject( FStream ) ;
                FStreamDispose = false ;
            }
            BinaryReader rd = FBinReader ;
            BinaryWriter wr = FBinWriter ;
            FBinReader = null ;
            FBinWriter = null ;
            __Global.FreeObject( rd ) ;
            __Global.FreeObject( wr ) ;
        }

        internal void doReadBin()
        {
            // Encoding.Default is UTF-8 on .NET 6, so ReadChar may consume 1 to 4 bytes even
            // though the helpers report 2.
            FBinReader = new BinaryReader( this, Encoding.Default );
        }
        internal void doWriteBin()
        {
            FBinWriter = new BinaryWriter( this, Encoding.Default );
        }
        #endregion Destructor

        /// <summary>
        /// Indicates whether the current stream supports reading.
        /// </summary>
        public override bool CanRead
        {
            get { return fget_CanRead() ; }
        }

        /// <summary>
        /// Indicates whether the current stream supports seeking.
        /// </summary>
        public override bool CanSeek
        {
            get { return fget_CanSeek() ; }
        }

        /// <summary>
        /// Indicates whether the current stream supports writing.
        /// </summary>
        public override bool CanWrite
        {
            get { return fget_CanWrite() ; }
        }

        /// <summary>
        /// Indicates whether the current stream length.
        /// </summary>
        public override long Length
        {
            get { return fget_Length() ; }
        }

        /// <summary>
        /// Indicates whether the current stream position.
        /// </summary>
        public override long Position
        {
            get { return fget_Position() ; }
            set { fset_Position( value ) ; }
        }

        /// <summary>
        /// Sets the position within the current stream.
        /// </summary>
        /// <param name="_offset">
        /// A byte offset relative to the origin.
        /// </param>
        /// <param name="_origin">
        /// A value of type SeekOrigin indicating the reference point used to obtain the new position.
        /// </param>
        /// <returns>
        /// The new position within the current stream.
        /// </returns>
        public override long Seek( long _offset, SeekOrigin _origin )
        {
            return FStream.Seek( _offset, _origin ) ;
        }

        /// <summary>
        /// Sets the length of this stream.
        /// </summary>
        /// <param name="_value">
        /// The new length of the stream.
        /// </param>
        public override void SetLength(long _value)
        {
            FStream.SetLength( _value );
        }

        /// <summary>
        /// Flushes data from the stream.
        /// </summary>
        public override void Flush()
        {
            FStream.Flush();
        }

        /// <summary>
        /// Reads a sequence of bytes from the current stream.
        /// </summary>
        /// <param name="_buffer">
        /// Destination buffer.
        /// </param>
        /// <param name="_count">
        /// Maximum number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// </returns>
        /// <remarks>
        /// Zero is returned if no bytes were read.
        /// </remarks>
        public int Read( byte[] _buffer, int _count )
        {
            // This overload hides the extension method of the same shape on Stream for this type.
            return Read( _buffer, 0, _count ) ;
        }

        /// <summary>
        /// Reads a sequence of bytes from the current stream and advances the position within the stream.
        /// </summary>
        /// <param name="_buffer">
        /// Destination buffer.
        /// </param>
        /// <param name="_offset">
        /// From where to start reading.
        /// </param>
        /// <param name="_count">
        /// Maximum number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// </returns>
        /// <remarks>
        /// Zero is returned if no bytes were read.
        /// </remarks>
        public override int Read( byte[] _buffer, int _offset, int _count )
        {
            return FStream.Read( _buffer, _offset, _count ) ;
        }

        /// <summary>
        /// Writes a sequence of bytes to the current stream and advances the current position within this stream by the number of bytes written.
        /// </summary>
        /// <param name="_buffer">
        /// The sequence of bytes to be written.
        /// </param>
        /// <param name="_count">
        /// The number of bytes to be written.
        /// </param>
        public void Write( byte[] _buffer, int _count )
        {
            Write( _buffer, 0, _count );
        }

        ///<inheritdoc/>
        public override void Write( byte[] _buffer, int _offset, int _count )
        {
            FStream.Write( _buffer, _offset, _count ) ;
        }

        /// <summary>
        /// Reads a sequence of bytes from the current stream.
        /// </summary>
        /// <param name="_buffer">
        /// Destination buffer.
        /// </param>
        /// <param name="_count">
        /// Maximum number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// </returns>
        /// <remarks>
        /// Zero is returned if no bytes were read.
        /// </remarks>
        public int ReadBuffer( byte[] _buffer, int _count )
        {
            return Read( _buffer, 0, _count ) ;
        }

        /// <summary>
        /// Reads a byte from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadByte( ref byte _buffer )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                // Any exception, including end of stream, is reported as 0 and leaves _buffer
                // unchanged.
                _buffer = FBinReader.ReadByte();
                return 1;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a bytes from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadByte( ref byte _buffer, int _count )
        {
            int result;

            // Counts above 1 read one byte and skip the rest. The return value adds the real skip
            // distance to the bytes read. Negative counts take this path too: they read one byte
            // and return its result without seeking.
            byte[] others = new byte[ 1 ] ;
            
            if ( _count == 1 )
                result = ReadByte( ref _buffer ) ;
            else if ( _count == 0 )
                result = 0 ;
            else
            {
                result = Read( others, 1 ) ;
                if ( _count > 1 )
                    result += doSeekRelative( _count - 1 ) ;
                _buffer = others[0] ;
            }
            return result ;
        }

        /// <summary>
        /// Reads a bytes from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadByteBuffer( ref byte _buffer, int _count )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                // Reads _count bytes, but only the first is kept. Array.Resize pads with zero, so
                // an empty read yields 0 and reports 0 bytes read.
                byte[] tmp = FBinReader.ReadBytes( _count ) ;
                int read = tmp.Length ;
                Array.Resize<byte>( ref tmp, 1 );
                _buffer = tmp[0] ;
                return read ;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a boolean value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadBoolean( ref bool _buffer )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                _buffer = FBinReader.ReadBoolean();
                return 1;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a boolean value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadBoolean( ref bool _buffer, int _count )
        {
            // Any count other than 1 reads nothing and returns 0, with the position unchanged.
            if ( _count == 1 )
                return ReadBoolean( ref _buffer ) ;
            else
                return 0 ;
        }

        /// <summary>
        /// Reads a boolean value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadBooleanBuffer( ref bool _buffer, int _count )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                // BitConverter.ToBoolean treats any nonzero first byte as true. Fewer than _count
                // bytes at end of stream are zero-padded rather than failing.
                byte[] rd = FBinReader.ReadBytes(_count) ;
                int read = rd.Length ;
                Array.Resize<byte>( ref rd, 1 );
                _buffer = BitConverter.ToBoolean( rd, 0 ) ;
                return read ;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a char value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadChar( ref char _buffer )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                _buffer = FBinReader.ReadChar();
                // Reports 2 bytes regardless of how many bytes the encoding actually consumed.
                return 2;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a char value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadChar( ref char _buffer, int _count )
        {
            // Only a count of 2 is accepted, matching the reported char size rather than the
            // encoded width.
            if ( _count == 2 )
                return ReadChar( ref _buffer ) ;
            else
                return 0 ;
        }

        /// <summary>
        /// Reads a char value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadCharBuffer( ref char _buffer, int _count )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                // Reads _count raw bytes as a UTF-16 code unit from the first two, zero-padded.
                // This bypasses the reader's encoding, unlike ReadChar.
                byte[] rd = FBinReader.ReadBytes(_count) ;
                int read = rd.Length ;
                Array.Resize<byte>( ref rd, 2 );
                _buffer = BitConverter.ToChar( rd, 0 ) ;
                return read ;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a Int16 value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadSmallInt( ref short _buffer )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                _buffer = FBinReader.ReadInt16();
                return 2;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a Int16 value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadSmallInt( ref short _buffer, int _count )
        {
            // Only a count of exactly 2 is read. Any other count returns 0 without consuming
            // input.
            if ( _count == 2 )
                return ReadSmallInt( ref _buffer ) ;
            else
                return 0 ;
        }

        /// <summary>
        /// Reads a Int16 value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadSmallIntBuffer( ref short _buffer, int _count )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                // Truncating or zero-padding to 2 bytes means _count 1 reads one low byte as the
                // value. For example, 0x7F gives 127. Larger counts consume the extra bytes and
                // discard them.
                byte[] rd = FBinReader.ReadBytes(_count) ;
                int read = rd.Length ;
                Array.Resize<byte>( ref rd, 2 );
                _buffer = BitConverter.ToInt16( rd, 0 ) ;
                return read ;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a sbyte value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadShortInt( ref sbyte _buffer )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                _buffer = FBinReader.ReadSByte();
                return 1;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a sbyte value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadShortInt( ref sbyte _buffer, int _count )
        {
            // Only a count of 1 is read. Any other count returns 0 without consuming input.
            if ( _count == 1 )
                return ReadShortInt( ref _buffer ) ;
            else
                return 0 ;
        }

        /// <summary>
        /// Reads a sbyte value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadShortIntBuffer( ref sbyte _buffer, int _count )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                byte[] rd = FBinReader.ReadBytes(_count) ;
                int read = rd.Length ;
                Array.Resize<byte>( ref rd, 1 );
                // The bits of the byte are reinterpreted, so bytes above 127 give negative values.
                _buffer = unchecked( (sbyte)rd[0] ) ;
                return read ;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a ushort value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadWord( ref ushort _buffer )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                _buffer = FBinReader.ReadUInt16();
                return 2;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a Int16 value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadWordBuffer( ref ushort _buffer, int _count )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                // The first two bytes are taken little-endian on little-endian hosts, zero-padded
                // if fewer are read.
                byte[] rd = FBinReader.ReadBytes(_count) ;
                int read = rd.Length ;
                Array.Resize<byte>( ref rd, 2 );
                _buffer = BitConverter.ToUInt16(rd, 0) ;
                return read ;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a int value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadInteger( ref int _buffer )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                _buffer = FBinReader.ReadInt32() ;
                return 4;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads an int value from the buffer.
        /// </summary>
        /// <returns>
        /// Value read.
        /// Zero is returned if nothing was read.
        /// </returns>
        public int ReadInteger()
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                // A value read as 0 and a failed read both return 0, so callers cannot tell them
                // apart.
                return FBinReader.ReadInt32();
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads an int value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadIntegerBuffer( ref int _buffer, int _count )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                byte[] rd = FBinReader.ReadBytes(_count) ;
                int read = rd.Length ;
                // With _count 3, for example bytes 01 02 03 give 0x030201. The missing high byte
                // is zero, so no sign extension takes place.
                Array.Resize<byte>( ref rd, 4 );
                _buffer = BitConverter.ToInt32(rd, 0) ;
                return read ;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a uint value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadCardinal( ref uint _buffer )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                _buffer = FBinReader.ReadUInt32();
                return 4;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads an uint value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadCardinal( ref uint _buffer, int _count )
        {
            // Only a count of exactly 4 is read. Any other count returns 0 without consuming
            // input.
            if ( _count == 4 )
                return ReadCardinal( ref _buffer ) ;
            else
                return 0 ;
        }

        /// <summary>
        /// Reads an uint value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadCardinalBuffer( ref uint _buffer, int _count )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                byte[] rd = FBinReader.ReadBytes(_count) ;
                int read = rd.Length ;
                // Fewer than 4 bytes are zero-padded at the high end on little-endian hosts. Extra
                // bytes beyond 4 are consumed and dropped.
                Array.Resize<byte>( ref rd, 4 );
                _buffer = BitConverter.ToUInt32(rd, 0) ;
                return read ;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a long value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadInt64( ref long _buffer )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                _buffer = FBinReader.ReadInt64();
                return 8;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a long value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadInt64( ref long _buffer, int _count )
        {
            // Only a count of exactly 8 is read. Any other count returns 0 without consuming
            // input.
            if ( _count == 8 )
                return ReadInt64( ref _buffer ) ;
            else
                return 0 ;
        }

        /// <summary>
        /// Reads a long value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadInt64Buffer( ref long _buffer, int _count )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                byte[] rd = FBinReader.ReadBytes(_count) ;
                int read = rd.Length ;
                // Short input is zero-padded to 8 bytes; the count returned is the number of bytes
                // actually read.
                Array.Resize<byte>( ref rd, 8 );
                _buffer = BitConverter.ToInt64(rd, 0) ;
                return read ;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a ulong value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadUInt64( ref ulong _buffer )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                _buffer = FBinReader.ReadUInt64();
                return 8;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a ulong value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadUInt64( ref ulong _buffer, int _count )
        {
            // Only a count of exactly 8 is read. Any other count returns 0 without consuming
            // input.
            if ( _count == 8 )
                return ReadUInt64( ref _buffer ) ;
            else
                return 0 ;
        }

        /// <summary>
        /// Reads a long value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadUInt64Buffer( ref ulong _buffer, int _count )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                byte[] rd = FBinReader.ReadBytes(_count) ;
                int read = rd.Length ;
                // The same padding and truncation rule applies as for the signed 64-bit buffer
                // read.
                Array.Resize<byte>( ref rd, 8 );
                _buffer = BitConverter.ToUInt64(rd, 0) ;
                return read ;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a float value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadSingle( ref float _buffer )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                _buffer = FBinReader.ReadSingle();
                return 4;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a float value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadSingle( ref float _buffer, int _count )
        {
            // Only a count of exactly 4 is read. Any other count returns 0 without consuming
            // input.
            if ( _count == 4 )
                return ReadSingle( ref _buffer ) ;
            else
                return 0 ;
        }

        /// <summary>
        /// Reads a float value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadSingleBuffer( ref float _buffer, int _count )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                byte[] rd = FBinReader.ReadBytes( _count ) ;
                int read = rd.Length ;
                // Zero-padding supplies low-order bytes of the float bit pattern on little-endian
                // hosts. A short read therefore yields a value near zero rather than an error.
                Array.Resize<byte>( ref rd, 4 );
                _buffer = BitConverter.ToSingle( rd, 0 ) ;
                return read ;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a double value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadDouble( ref double _buffer )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                _buffer = FBinReader.ReadDouble();
                return 8;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a double value from the buffer.
        /// </summary>
        /// <returns>
        /// Value read.
        /// Zero is returned if nothing was read.
        /// </returns>
        public double ReadDouble()
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                return FBinReader.ReadDouble();
            }
            catch( Exception )
            {
                // A failed read and a stored 0.0 are indistinguishable.
                return 0.0 ;
            }
        }

        /// <summary>
        /// Reads a double value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadDouble( ref double _buffer, int _count )
        {
            int result;

            // Any count other than 8 or 0 skips that many bytes, sets the value to 0.0 and returns
            // the distance moved. A negative count seeks backwards and returns a negative result.
            if ( _count == 8 )
                result = ReadDouble( ref _buffer ) ;
            else if ( _count == 0 )
                result = 0 ;
            else
            {
                _buffer = 0.0 ;
                result = doSeekRelative( _count );
            }
            return result ;
        }

        /// <summary>
        /// Reads a double value from the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// Zero is returned if no bytes were read.
        /// </returns>
        public int ReadDoubleBuffer( ref double _buffer, int _count )
        {
            if ( FBinReader == null )
                doReadBin() ;
            try
            {
                // Missing bytes are zero; the count returned is the number of bytes actually read.
                byte[] rd = FBinReader.ReadBytes( _count ) ;
                int read = rd.Length ;
                Array.Resize<byte>( ref rd, 8 );
                _buffer = BitConverter.ToDouble( rd, 0 ) ;
                return read ;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes a Byte value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to write.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteBuffer( byte[] _buffer, int _count )
        {
            try
            {
                // A failure partway through is reported as 0, even if some bytes already reached
                // FStream.
                Write( _buffer, 0, _count );
                return _count;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes a byte value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteByte( byte _buffer )
        {
            if ( FBinWriter == null )
                doWriteBin() ;
            try
            {
                // BinaryWriter over this wrapper writes through Write to FStream. Each primitive
                // reaches the stream as it is written.
                FBinWriter.Write( _buffer );
                return 1;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes a byte value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to write.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteByte( ref byte _buffer, int _count )
        {
            // The byte is written only for a count of 1. Any other count returns 0.
            if ( _count == 1 )
                return WriteByte( _buffer );
            return 0;
        }

        /// <summary>
        /// Writes a boolean value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteBoolean( bool _buffer )
        {
            if ( FBinWriter == null )
                doWriteBin() ;
            try
            {
                FBinWriter.Write( _buffer );
                return 1;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes a boolean value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to write.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteBoolean( ref bool _buffer, int _count )
        {
            // The value is written only for a count of 1. Any other count returns 0.
            if ( _count == 1 )
                return WriteBoolean( _buffer );
            return 0;
        }

        /// <summary>
        /// Writes a char value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteChar( char _buffer )
        {
            if ( FBinWriter == null )
                doWriteBin() ;
            try
            {
                // With the UTF-8 writer encoding, a char takes 1 to 3 bytes, yet 2 is always
                // reported.
                FBinWriter.Write( _buffer );
                return 2;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes a sbyte value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteShortInt( sbyte _buffer )
        {
            if ( FBinWriter == null )
                doWriteBin() ;
            try
            {
                FBinWriter.Write( _buffer );
                return 1;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes a sbyte value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to write.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteShortInt( ref sbyte _buffer, int _count )
        {
            // The value is written only for a count of 1. Any other count returns 0.
            if ( _count == 1 )
                return WriteShortInt( _buffer );
            return 0;
        }

        /// <summary>
        /// Writes a Int16 value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteSmallInt( short _buffer )
        {
            if ( FBinWriter == null )
                doWriteBin() ;
            try
            {
                FBinWriter.Write( _buffer );
                return 2;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes a Int16 value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to write.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteSmallInt( short _buffer, int _count )
        {
            // The value is written only for a count of 2. Any other count returns 0.
            if ( _count == 2 )
                return WriteSmallInt( _buffer );
            return 0;
        }

        /// <summary>
        /// Writes a ushort value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteWord( ushort _buffer )
        {
            if ( FBinWriter == null )
                doWriteBin() ;
            try
            {
                FBinWriter.Write( _buffer );
                return 2;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes a Int16 value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to write.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteWord( ref ushort _buffer, int _count )
        {
            // The value is written only for a count of 2. Any other count returns 0.
            if ( _count == 2 )
                return WriteWord( _buffer );
            return 0;
        }

        /// <summary>
        /// Writes a int value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteInteger( int _buffer )
        {
            if ( FBinWriter == null )
                doWriteBin() ;
            try
            {
                FBinWriter.Write( _buffer );
                return 4;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes a int value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to write.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteInteger( int _buffer, int _count )
        {
            // The value is written only for a count of 4. Any other count returns 0.
            if ( _count == 4 )
                return WriteInteger( _buffer );
            return 0;
        }

        /// <summary>
        /// Writes a uint value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteCardinal( uint _buffer )
        {
            if ( FBinWriter == null )
                doWriteBin() ;
            try
            {
                FBinWriter.Write( _buffer );
                return 4;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes an uint value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to write.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteCardinal( ref uint _buffer, int _count )
        {
            // The value is written only for a count of 4. Any other count returns 0.
            if ( _count == 4 )
                return WriteCardinal( _buffer );
            return 0;
        }

        /// <summary>
        /// Writes a long value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteInt64( long _buffer )
        {
            if ( FBinWriter == null )
                doWriteBin() ;
            try
            {
                FBinWriter.Write( _buffer );
                return 8;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes a long value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to write.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteInt64( ref long _buffer, int _count )
        {
            // The value is written only for a count of 8. Any other count returns 0.
            if (_count == 8 )
                return WriteInt64( _buffer );
            return 0;
        }

        /// <summary>
        /// Writes a ulong value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteUInt64( ulong _buffer )
        {
            if ( FBinWriter == null )
                doWriteBin() ;
            try
            {
                FBinWriter.Write( _buffer );
                return 8;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes a long value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to write.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteUInt64( ref ulong _buffer, int _count )
        {
            // The value is written only for a count of 8. Any other count returns 0.
            if (_count == 8 )
                return WriteUInt64( _buffer );
            return 0;
        }

        /// <summary>
        /// Writes a float value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteSingle( float _buffer )
        {
            if ( FBinWriter == null )
                doWriteBin() ;
            try
            {
                FBinWriter.Write( _buffer );
                return 4;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes a float value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to write.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteSingle( ref float _buffer, int _count )
        {
            // The value is written only for a count of 4. Any other count returns 0.
            if ( _count == 4 )
                return WriteSingle( _buffer );
            return 0;
        }

        /// <summary>
        /// Writes a double value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteDouble( double _buffer )
        {
            if ( FBinWriter == null )
                doWriteBin() ;
            try
            {
                FBinWriter.Write( _buffer );
                return 8;
            }
            catch( Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes a double value to the buffer.
        /// </summary>
        /// <param name="_buffer">
        /// Buffer to be written.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to write.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// Zero is returned if no bytes were written.
        /// </returns>
        public int WriteDouble( double _buffer, int _count )
        {
            int result;
            // Like the other count overloads, this one passes on the byte count from the inner
            // write, which is 8 on success.
            if ( _count == 8 )
                result = WriteDouble( _buffer );
            else
                result = 0;
            return result;
        }
    }
}
