using System;
using System.Collections.Generic;
using System.Text;
using Xunit;

namespace ValvaRia.VideoMetadataGrabber.Tests;

public class IndexGeneratorTests
{
	static StringBuilder Sei(params string[] lines)
	{
		var sb = new StringBuilder();
		foreach (var line in lines) sb.AppendLine(line);
		return sb;
	}

	[Fact]
	public void MissingMediaPtsIsRepairedAndSignalsAreInterpolatedBetweenSamples()
	{
		// Frame 3's pts is UInt64.MaxValue and must be repaired to 80 ms, between 40 and 120.
		// Frames 2 and 3 have no signals, so values are interpolated from frames 1 and 4: 1 → 4
		// gives 2 and 3, and pan 30 → -30 gives 330, 350, 10, 30.
		var sei = Sei(
			"SEI frame 1, pts 0, ts 100, canid 0x00000000, data 0x0000000000000000",
			"SEI frame 1, pts 0, ts 100, canid 0x00000155, data 0x000000003F800000",
			"SEI frame 1, pts 0, ts 100, canid 0x000006B2, data 0x000000000000001E",
			"SEI frame 2, pts 40000000, ts 200, canid 0x00000000, data 0x0000000000000000",
			"SEI frame 3, pts 18446744073709551615, ts 300, canid 0x00000000, data 0x0000000000000000",
			"SEI frame 4, pts 120000000, ts 400, canid 0x00000000, data 0x0000000000000000",
			"SEI frame 4, pts 120000000, ts 400, canid 0x00000155, data 0x0000000040800000",
			"SEI frame 4, pts 120000000, ts 400, canid 0x000006B2, data 0x000000000000FFE2");
		var repaired = new List<long>();

		// The callback runs per frame, and only repaired frames are collected.
		string index = IndexGenerator.Generate(sei, OutputFormat.IndexingFile, TimelineStrategy.CorrectedDecimalSeconds,
			d => { if (d.PtsWasRepaired) repaired.Add(d.FrameNumber); });

		Assert.Equal(new[]
		{
			"[Indexing]",
			"Val00000=\"0,000;1,000;0;330;90\"",
			"Val00001=\"0,040;2,000;0;350;90\"",
			"Val00002=\"0,080;3,000;0;10;90\"",
			"Val00003=\"0,120;4,000;0;30;90\"",
		}, index.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
		Assert.Equal(new long[] { 3 }, repaired);
		// With the default arguments the same input yields an empty string.
		Assert.Equal(string.Empty, IndexGenerator.Generate(sei));
	}

	[Fact]
	public void MediaPtsFrameWhosePtsCannotBeRepairedIsLeftOut()
	{
		// A missing pts on the last frame has no later neighbour to repair from, so that frame is
		// dropped. Frame 1, with no signals, gets zero values.
		var sei = Sei(
			"SEI frame 1, pts 0, ts 100, canid 0x00000000, data 0x0000000000000000",
			"SEI frame 2, pts 18446744073709551615, ts 200, canid 0x00000000, data 0x0000000000000000");

		string index = IndexGenerator.Generate(sei, OutputFormat.IndexingFile, TimelineStrategy.CorrectedDecimalSeconds);

		Assert.Equal(new[] { "[Indexing]", "Val00000=\"0,000;0,000;0;0;90\"" },
			index.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}

	/// <summary>
	/// 0x5A is 90 → 270, 0xFFA6 is -90 → 90, and 0 stays 0.
	/// </summary>
	[Theory]
	[InlineData("000000000000005A", 270)]
	[InlineData("000000000000FFA6", 90)]
	[InlineData("0000000000000000", 0)]
	public void PanAngleIsTheSignedLowWordTurnedTheOtherWay(string data, int degrees)
	{
		Assert.Equal(degrees, IndexGenerator.DecodePanAngle(data));
	}

	[Fact]
	public void SmoothGeneratorWritesOneEntryPerPanSampleOnTheFittedTimeline()
	{
		var sei = new StringBuilder();
		for (int i = 1; i <= 5; i++)
		{
			// Five frames one second apart, each with one float signal equal to its frame number.
			sei.AppendLine($"SEI frame {i}, pts {(i - 1) * 1_000_000_000L}, ts {i * 1_000_000_000L}, canid 0x00000000, data 0x0");
			sei.AppendLine($"SEI frame {i}, pts 0, ts {i * 1_000_000_000L}, canid 0x00000155, data 0x00000000{BitConverter.SingleToInt32Bits(i):X8}");
		}
		// Two pan samples, -2 and 10, give 358 and 10. There is one entry per pan sample, at 0,500
		// and 2,500 on the fitted timeline, with signal values 1,5 and 3,5 read at their
		// timestamps.
		sei.AppendLine("SEI frame 9, pts 0, ts 1500000000, canid 0x000006B2, data 0x000000000000FFFE");
		sei.AppendLine("SEI frame 9, pts 0, ts 3500000000, canid 0x000006B2, data 0x000000000000000A");

		string index = SmoothIndexGenerator.Generate(sei, OutputFormat.IndexFile);

		Assert.Equal(new[] { "[Indexing]", "Val00000=\"0,500;1,500;0;358;90\"", "Val00001=\"2,500;3,500;0;10;90\"" },
			index.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}
}
