/*
 * Checks the message factory's round trip: a message serialized and rebuilt by its index comes
 * back as its own type, with its field values.
 */
using System;
using System.Linq;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Thrift.Protocol;
using Xunit;

public class MessageTests
{
	[Fact]
	public void EveryRegisteredMessageComesBackFromCreateAsItsOwnType()
	{
		com.lantevan.messages.MessageFactory factory = new com.lantevan.messages.MessageFactory();
		// Every concrete Thrift type with a parameterless constructor in the protocol assembly is
		// tried, and those the factory gives no index (below zero) are skipped.
		var types = typeof(ResponseInit).Assembly.GetTypes()
			.Where(t => typeof(TBase).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);
		int registered = 0;
		foreach (Type type in types)
		{
			TBase message = (TBase)Activator.CreateInstance(type);
			short index = factory.getIndex(message);
			if (index < 0)
			{
				continue;
			}
			registered++;
			Assert.IsType(type, factory.create(index, factory.serialize(message)));
		}
		// The count pins how many of these types the factory registers, so adding or dropping a
		// registration changes it.
		Assert.Equal(282, registered);
	}

	[Fact]
	public void AMessageComesBackEqual()
	{
		com.lantevan.messages.MessageFactory factory = new com.lantevan.messages.MessageFactory();
		ResponseBuyCar sent = new ResponseBuyCar();
		sent.Gold = 35;
		// A negative amount and a long value check that signed and 64-bit fields survive the round
		// trip.
		sent.Dollar = -25000;
		sent.LeftTime = 3600000L;
		ResponseBuyCar got = (ResponseBuyCar)factory.create(factory.getIndex(sent), factory.serialize(sent));
		Assert.Equal(sent.Gold, got.Gold);
		Assert.Equal(sent.Dollar, got.Dollar);
		Assert.Equal(sent.LeftTime, got.LeftTime);
	}
}
