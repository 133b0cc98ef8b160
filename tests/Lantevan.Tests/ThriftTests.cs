using System.Collections.Generic;
using System.IO;
using BrariRio.Thrift;
using BrariRio.thrift;
using Lantevan.Jallabex.Protocol.GameData;
using Lantevan.Jallabex.Protocol.RaceRank;
using Thrift.Protocol;
using Thrift.Transport;
using Xunit;

public class ThriftTests
{
	static byte[] Serialize(string format, TBase message)
	{
		switch (format)
		{
			case "compact": return CompactThrift.serialize(message);
			case "binary": return BinThrift.serialize(message);
			default: return JSonMarshaller.serialize(message);
		}
	}

	static T Deserialize<T>(string format, byte[] data) where T : TBase, new()
	{
		switch (format)
		{
			case "compact": return CompactThrift.deserialize<T>(data);
			case "binary": return BinThrift.deserialize<T>(data);
			default: return JSonMarshaller.deserialize<T>(data);
		}
	}

	static RankBean Bean(int userID, string name, int wholeTime)
	{
		RankBean bean = new RankBean();
		bean.UserID = userID;
		bean.Name = name;
		bean.WholeTime = wholeTime;
		bean.AvatarID = 200;
		bean.GloryLevel = -3;
		bean.Country = "\"Zürich\"\n\u6771\u4eac \U0001F3CE";
		return bean;
	}

	static RankRacingDetail Detail()
	{
		RankBeanSameTime same = new RankBeanSameTime();
		same.SameTimeList = new List<RankBean> { Bean(7, "Ann", 95000), Bean(-8, "", int.MinValue) };
		RankRacingDetail detail = new RankRacingDetail();
		detail.Uuid = "race-1";
		detail.Tier = 3;
		detail.RankBeans = new Dictionary<int, RankBeanSameTime> { { 95000, same }, { 0, new RankBeanSameTime() } };
		detail.UserWholeTime = new Dictionary<int, int> { { 7, 95000 }, { -8, int.MaxValue } };
		detail.RoundStartTime = -1400000000123L;
		detail.UserGotAward = new Dictionary<int, bool> { { 7, true }, { -8, false } };
		detail.UserAward = new Dictionary<int, Award> { { 7, new Award() } };
		detail.RacingEnd = true;
		return detail;
	}

	[Theory]
	[InlineData("compact")]
	[InlineData("binary")]
	[InlineData("json")]
	public void RankRacingDetailRoundTripsFieldByField(string format)
	{
		RankRacingDetail sent = Detail();
		RankRacingDetail got = Deserialize<RankRacingDetail>(format, Serialize(format, sent));

		Assert.Equal(sent.Uuid, got.Uuid);
		Assert.Equal(sent.Tier, got.Tier);
		Assert.Equal(sent.RoundStartTime, got.RoundStartTime);
		Assert.True(got.RacingEnd);
		Assert.False(got.__isset.racingInfoId);
		Assert.Equal(sent.UserWholeTime, got.UserWholeTime);
		Assert.Equal(sent.UserGotAward, got.UserGotAward);
		Assert.Equal(new[] { 7 }, got.UserAward.Keys);
		Assert.Null(got.RankBeans[0].SameTimeList);
		List<RankBean> beans = got.RankBeans[95000].SameTimeList;
		Assert.Equal(2, beans.Count);
		for (int i = 0; i < beans.Count; i++)
		{
			Assert.Equal(sent.RankBeans[95000].SameTimeList[i].ToString(), beans[i].ToString());
			Assert.False(beans[i].__isset.vipLevel);
		}
	}

	[Theory]
	[InlineData("compact")]
	[InlineData("binary")]
	[InlineData("json")]
	public void UnknownFieldsAreSkipped(string format)
	{
		MemoryStream stream = new MemoryStream();
		TStreamTransport transport = new TStreamTransport(stream, stream);
		TProtocol oprot = format == "compact" ? new TCompactProtocol(transport)
			: format == "binary" ? (TProtocol)new TBinaryProtocol(transport) : new TJSONProtocol(transport);
		// A RankBean from a newer peer: unknown fields 40 (a struct of maps and lists) and 41
		// (a bool) sit between known ones, and field 2 follows them out of order.
		oprot.WriteStructBegin(new TStruct("RankBean"));
		oprot.WriteFieldBegin(new TField { Name = "userID", Type = TType.I32, ID = 1 });
		oprot.WriteI32(5);
		oprot.WriteFieldEnd();
		oprot.WriteFieldBegin(new TField { Name = "future", Type = TType.Struct, ID = 40 });
		Detail().Write(oprot);
		oprot.WriteFieldEnd();
		oprot.WriteFieldBegin(new TField { Name = "flag", Type = TType.Bool, ID = 41 });
		oprot.WriteBool(true);
		oprot.WriteFieldEnd();
		oprot.WriteFieldBegin(new TField { Name = "name", Type = TType.String, ID = 2 });
		oprot.WriteString("after");
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();

		RankBean got = Deserialize<RankBean>(format, stream.ToArray());

		Assert.Equal(5, got.UserID);
		Assert.Equal("after", got.Name);
		Assert.False(got.__isset.wholeTime);
	}
}
