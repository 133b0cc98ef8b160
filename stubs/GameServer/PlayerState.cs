// Stand-in for the game's server: one player's state, read from player.json into the project's own message classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.jallabex.protocol.Logon;

namespace GameServer
{
	/// <summary>
	/// The player as the server keeps it. The data file's names are those of these fields and of the
	/// message properties below them ("init" is the ResponseInit that logon and game init return).
	/// </summary>
	public class PlayerState
	{
		public ResponseInit init;
		public List<FriendInfo> friends = new List<FriendInfo>();
		public List<FriendInfo> pending = new List<FriendInfo>();
		// The other players this server knows: opponents, friends to add, senders of pushes.
		public List<FriendInfo> players = new List<FriendInfo>();
		// The player's ranking score; the clubs besides the player's own (init.GuildInfo); the
		// weekly club award still to collect.
		public int score;
		// This week's scores, of players and clubs by id; the awards of the week's places and the
		// place of last week that still waits to be collected (0 for none).
		public Dictionary<int, int> weeklyScores = new Dictionary<int, int>();
		public Dictionary<int, LeagueAward> weeklyAwards = new Dictionary<int, LeagueAward>();
		public int awardPlace;
		public List<ResponseGuildInfo> clubs = new List<ResponseGuildInfo>();
		public PublishGuildAward clubAward;
		// How often each player's car was praised, and when the player may praise it again.
		public Dictionary<int, int> charms = new Dictionary<int, int>();
		public Dictionary<int, DateTime> praiseTimes = new Dictionary<int, DateTime>();
		public int praiseSeconds = 86400;
		// The private chat lines the player sent, by their receiver.
		public Dictionary<int, List<string>> sentChats = new Dictionary<int, List<string>>();
		public Dictionary<string, List<byte>> properties = new Dictionary<string, List<byte>>();
		// The tasks that come after a collected one, by category, in turn.
		public Dictionary<int, List<TaskDetail>> nextTasks = new Dictionary<int, List<TaskDetail>>();
		// The social accounts bound to the player, and the spread awards already paid.
		public BindDetail binding = new BindDetail();
		public List<AwardAction> awarded = new List<AwardAction>();
		// What the shop sells for real money.
		public List<IAPItem> iapItems = new List<IAPItem>();
		public int deliverSeconds = 60;
		public int upgradeSeconds = 30;
		// A won random or ladder race pays this much money (and a ladder race this much experience),
		// a lost one a third of it.
		public int raceAward = 500;
		public int raceExp = 30;
		// The leagues of the world map, and the times (ms) the known players ran in today's daily rank.
		public List<RacingInfo> leagues = new List<RacingInfo>();
		public Dictionary<int, int> rankTimes = new Dictionary<int, int>();
		// The times (ms) the known players run a knockout race in.
		public Dictionary<int, int> raceTimes = new Dictionary<int, int>();

		// When the count towards the next unit of fuel started (the last spend from a full tank).
		public DateTime fuelTime;

		// When each car on delivery (by car id) and each part upgrade (by car uuid and part) is done.
		public Dictionary<int, DateTime> carDeliveries = new Dictionary<int, DateTime>();
		public Dictionary<string, DateTime> upgradeDeliveries = new Dictionary<string, DateTime>();

		public UserInfo user
		{
			get { return init.User; }
		}

		public static PlayerState Load(string path)
		{
			using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(path), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }))
			{
				PlayerState state = (PlayerState)Read(document.RootElement, typeof(PlayerState));
				state.fuelTime = DateTime.UtcNow.AddSeconds(state.init.OilRemainRecoverTime - state.init.OilRecoverPeriod);
				foreach (CarDeliverInfo deliver in state.init.Garage.Delivers.CarInfo.Values)
				{
					state.carDeliveries[deliver.CarId] = DateTime.UtcNow.AddMilliseconds(deliver.LeftTime);
				}
				// Every known player's profile carries a race record: one the data leaves out has run no race.
				foreach (List<FriendInfo> list in new[] { state.players, state.friends, state.pending })
				{
					foreach (FriendInfo player in list)
					{
						if (player.race_record == null)
						{
							player.race_record = new Achievement();
						}
					}
				}
				return state;
			}
		}

		public CarInfo FindCar(string guid)
		{
			return init.Garage.Cars.Find(car => car.guid == guid);
		}

		public FriendInfo FindPlayer(int userID)
		{
			FriendInfo player = players.Find(p => p.UserID == userID);
			return player != null ? player : friends.Find(p => p.UserID == userID);
		}

		/// <summary>
		/// The player as the other players see them.
		/// </summary>
		public FriendInfo Me()
		{
			FriendInfo me = new FriendInfo();
			me.UserID = user.userId;
			me.Name = user.nickname;
			me.AvatarID = user.avatalType;
			me.Level = user.level;
			me.Score = score;
			me.glory_level = user.gloryLevel;
			CarInfo car = FindCar(user.mainCarGuid);
			me.CarID = car != null ? car.hardware_id : 0;
			return me;
		}

		static long MillisecondsUntil(DateTime time)
		{
			return Math.Max(0L, (long)(time - DateTime.UtcNow).TotalMilliseconds);
		}

		/// <summary>
		/// The delivery times the answers carry count down from now.
		/// </summary>
		public void RefreshTimes()
		{
			foreach (CarDeliverInfo deliver in init.Garage.Delivers.CarInfo.Values)
			{
				deliver.LeftTime = MillisecondsUntil(carDeliveries[deliver.CarId]);
			}
			foreach (AssemblyDeliverInfo deliver in init.Garage.AssemblyDelivers.Infos)
			{
				deliver.AcceptTime = MillisecondsUntil(upgradeDeliveries[deliver.CarUuid + deliver.Assembly]);
			}
		}

		// A JSON value as the given type: objects by member name, arrays into lists and sets,
		// objects into dictionaries, enums by name or number.
		static object Read(JsonElement json, Type type)
		{
			if (json.ValueKind == JsonValueKind.Null)
			{
				return null;
			}
			if (type == typeof(string))
			{
				return json.GetString();
			}
			if (type.IsEnum)
			{
				return json.ValueKind == JsonValueKind.String ? Enum.Parse(type, json.GetString()) : Enum.ToObject(type, json.GetInt64());
			}
			if (type == typeof(bool))
			{
				return json.GetBoolean();
			}
			if (type.IsPrimitive)
			{
				return Convert.ChangeType(json.GetDouble(), type, CultureInfo.InvariantCulture);
			}
			if (type == typeof(byte[]))
			{
				return json.GetBytesFromBase64();
			}
			object value = Activator.CreateInstance(type);
			if (json.ValueKind == JsonValueKind.Array)
			{
				Type itemType = type.GetGenericArguments()[0];
				MethodInfo add = type.GetMethod("Add");
				foreach (JsonElement item in json.EnumerateArray())
				{
					add.Invoke(value, new object[] { Read(item, itemType) });
				}
				return value;
			}
			IDictionary dictionary = value as IDictionary;
			if (dictionary != null)
			{
				Type[] types = type.GetGenericArguments();
				foreach (JsonProperty entry in json.EnumerateObject())
				{
					object key = types[0].IsEnum ? Enum.Parse(types[0], entry.Name) : Convert.ChangeType(entry.Name, types[0], CultureInfo.InvariantCulture);
					dictionary[key] = Read(entry.Value, types[1]);
				}
				return value;
			}
			const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
			foreach (JsonProperty entry in json.EnumerateObject())
			{
				PropertyInfo property = type.GetProperty(entry.Name, flags);
				FieldInfo field = type.GetField(entry.Name, flags);
				if ((property == null || !property.CanWrite) && field == null)
				{
					throw new InvalidDataException(type.Name + " has no member " + entry.Name);
				}
				try
				{
					if (property != null && property.CanWrite)
					{
						property.SetValue(value, Read(entry.Value, property.PropertyType));
					}
					else
					{
						field.SetValue(value, Read(entry.Value, field.FieldType));
					}
				}
				catch (InvalidDataException)
				{
					throw;
				}
				catch (Exception e)
				{
					throw new InvalidDataException(type.Name + "." + entry.Name + ": " + e.Message);
				}
			}
			return value;
		}
	}
}
