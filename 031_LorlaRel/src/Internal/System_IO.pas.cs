/*
 * BinaryReader and BinaryWriter subclasses whose Dispose(bool) does nothing. Disposing or closing
 * one, or leaving a using block on it, therefore never closes or flushes the stream passed in, and
 * the caller keeps ownership of that stream.
 */
namespace Internal {
    using System.Windows.Forms;
    using System.IO;
    using System.Text;
    using System.Timers;
    using Microsoft.Win32;

	internal class NonDisposingBinaryReader : System.IO.BinaryReader {

		/// <summary>
		/// The empty override skips the base class work on the stream, whatever _leaveOpen says.
		/// </summary>
		protected override void Dispose(
			bool _disposing
		) {
		}

		public NonDisposingBinaryReader(
			System.IO.Stream _stream ,
			System.Text.Encoding _encoding ,
			bool _leaveOpen
		) : base( _stream , _encoding , _leaveOpen) {
		}

		public NonDisposingBinaryReader(
			System.IO.Stream _stream ,
			System.Text.Encoding _encoding
		) : base( _stream , _encoding ) {
		}

		public NonDisposingBinaryReader(
			System.IO.Stream _stream
		) : base( _stream ) {
		}
	}

	internal class NonDisposingBinaryWriter : System.IO.BinaryWriter {

		protected override void Dispose(
			bool _disposing
		) {
		}

		public NonDisposingBinaryWriter(
			System.IO.Stream _stream ,
			System.Text.Encoding _encoding ,
			bool _leaveOpen
		) : base( _stream , _encoding , _leaveOpen) {
		}

		public NonDisposingBinaryWriter(
			System.IO.Stream _stream ,
			System.Text.Encoding _encoding
		) : base( _stream , _encoding ) {
		}

		public NonDisposingBinaryWriter(
			System.IO.Stream _stream
		) : base( _stream ) {
		}

		/// <summary>
		/// The base parameterless constructor writes to Stream.Null, so anything written through
		/// this instance is discarded.
		/// </summary>
		public NonDisposingBinaryWriter(
		) {
		}
	}

}
