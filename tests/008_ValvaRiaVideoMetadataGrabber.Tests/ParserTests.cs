using System;
using System.Linq;
using Xunit;

namespace ValvaRia.VideoMetadataGrabber.Tests;

public class ParserTests
{
	static byte[] Hex(string hex) => Convert.FromHexString(hex.Replace(" ", ""));

	[Fact]
	public void AnnexBSplitsOnThreeAndFourByteStartCodes()
	{
		// Two start-code forms in one stream: four bytes before the SPS (0x67), three before the
		// SEI (0x06) and the IDR slice (0x65).
		var nalus = H264NalParser.ParseAnnexB(Hex("00000001 67 AA  000001 06 050000030180  000001 65 88"));

		Assert.Equal(new[] { H264NaluType.SPS, H264NaluType.SEI, H264NaluType.CodedSliceIDR }, nalus.Select(n => n.Type));
		// Raw holds the header byte and the payload, without the start code.
		Assert.Equal(Hex("67AA"), nalus[0].Raw.ToArray());
		// Rbsp drops the header byte and the 03 after 00 00, so 05 00 00 03 01 80 becomes 05 00 00
		// 01 80.
		Assert.Equal(Hex("0500000180"), nalus[1].Rbsp.ToArray());
		// 0x65 is 0110 0101, and bits 6..5 give nal_ref_idc 3.
		Assert.Equal(3, nalus[2].NalRefIdc);
	}

	/// <summary>
	/// Only an 03 right after two zero bytes is removed. The zero count restarts after it, so a
	/// second 00 00 03 is stripped too, a following 03 is kept, and 00 03 stays.
	/// </summary>
	[Theory]
	[InlineData("0000030100", "00000100")]
	[InlineData("000003000003", "00000000")]
	[InlineData("00000303", "000003")]
	[InlineData("000300", "000300")]
	public void EmulationPreventionBytesAreRemovedFromTheRbsp(string payload, string rbsp)
	{
		// The one-byte length covers the 0x06 header plus the payload; five payload bytes give 06.
		var nalu = H264NalParser.ParseAvcc(Hex($"{payload.Length / 2 + 1:X2} 06 {payload}"), 1).Single();

		Assert.Equal(Hex(rbsp), nalu.Rbsp.ToArray());
	}

	[Theory]
	[InlineData(4, "00000002 6588 00000001 06 00000009 01")]
	[InlineData(2, "0002 6588 0001 06 0000 01")]
	public void AvccReadsLengthPrefixedUnitsUntilACorruptTail(int lengthSize, string data)
	{
		// The third prefix (9 with one byte left, or 0) yields no unit and no exception, and the
		// two good units are kept.
		var nalus = H264NalParser.ParseAvcc(Hex(data), lengthSize);

		Assert.Equal(new[] { H264NaluType.CodedSliceIDR, H264NaluType.SEI }, nalus.Select(n => n.Type));
	}

	[Fact]
	public void AvccRejectsLengthSizesOutsideOneToFour()
	{
		Assert.Throws<ArgumentOutOfRangeException>(() => H264NalParser.ParseAvcc(new byte[8], 5));
	}

	const string Uuid = "11223344556677881122334455667788";
	/// <summary>
	/// Each 24-byte record holds an 8-byte timestamp, a 4-byte CAN id, four bytes no frame field
	/// takes, and 8 data bytes.
	/// </summary>
	const string Record = "0807060504030201" + "55010000" + "00000000" + "0102030405060708";

	[Theory]
	[InlineData("0530", "80", 2)]   // type, size, UUID, records, stop byte
	[InlineData("05FF31", "80", 2)] // an 0xFF size byte moves the records one byte on
	[InlineData("0530", "", 1)]     // a record ending exactly at the end is not read
	public void SeiRecordsFollowTheUuid(string head, string tail, int count)
	{
		var messages = H264SeiParser.ParseSeiRbsp(Hex(head + Uuid + Record + Record + tail));

		Assert.Equal(count, messages.Count);
		Assert.All(messages, m => Assert.Equal((H264SeiType?)H264SeiType.user_data_unregistered, m.Type));
		Assert.All(messages, m => Assert.Equal(Hex(Record), m.Payload));
	}

	[Fact]
	public void UuidStartingWithFFAfterASingleSizeByteDoesNotMoveTheRecords()
	{
		// This 0xFF is the UUID's first byte, not a size extension, because the single size byte
		// 0x30 already ended the size.
		var messages = H264SeiParser.ParseSeiRbsp(Hex("0530" + "FF" + Uuid.Substring(2) + Record + Record + "80"));

		Assert.Equal(2, messages.Count);
		Assert.All(messages, m => Assert.Equal(Hex(Record), m.Payload));
	}

	[Fact]
	public void SeiOfSixteenBytesOrLessHoldsNoMessage()
	{
		Assert.Empty(H264SeiParser.ParseSeiRbsp(new byte[16]));
	}

	[Theory]
	[InlineData(true, 0x0102030405060708L, 0x155u, 0x0807060504030201UL)]
	[InlineData(false, 0x0807060504030201L, 0x55010000u, 0x0102030405060708UL)]
	public void CanSeiRecordIsReadInTheGivenByteOrder(bool littleEndian, long ts, uint canId, ulong data)
	{
		var message = H264SeiParser.ParseSeiRbsp(Hex("0528" + Uuid + Record + "80")).Single();

		// Little-endian reads 0807060504030201 as 0x0102030405060708 and 55010000 as 0x155. The
		// pts argument passes straight into the frame.
		Assert.True(H264SeiParser.TryParseCanSei(message, 42, out var frame, littleEndian));
		Assert.Equal((42UL, ts, canId, data), (frame.Pts, frame.Timestamp, frame.CanId, frame.Data));
	}

	[Fact]
	public void CanSeiNeedsUserDataUnregisteredType()
	{
		// The payload already has the right 24 bytes, so only the type makes this fail.
		var message = new H264SeiMessage { PayloadTypeRaw = 1, Type = H264SeiType.pic_timing, Payload = new byte[24] };

		Assert.False(H264SeiParser.TryParseCanSei(message, 0, out _));
	}
}
