// Stand-in for the game's server: starts the version and asset server and the game server on loopback.
using System;
using System.IO;

namespace GameServer
{
	/// <summary>
	/// GameServer [--port 9090] [--http-port 8080] [--player player.json] [--assets folder] [--asset-version 1]
	/// [--game-version 1.0.5]
	/// Point the game at it with LANTEVAN_SERVER=127.0.0.1:port and
	/// LANTEVAN_VERSION_SERVER=http://127.0.0.1:http-port. Lines on standard input play the other
	/// players: "friend ID" asks the player to be friends, "chat ID TEXT" writes to the player,
	/// "challenge ID" challenges the player, "club ID" asks to join the player's club, "rankend" ends the daily rank round,
	/// "quit" stops (without a console it serves until ended).
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = 9090;
			int httpPort = 8080;
			string player = Path.Combine(AppContext.BaseDirectory, "player.json");
			string assets = null;
			int assetVersion = 1;
			string gameVersion = null;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
				case "--port": port = int.Parse(args[i + 1]); break;
				case "--http-port": httpPort = int.Parse(args[i + 1]); break;
				case "--player": player = args[i + 1]; break;
				case "--assets": assets = Path.GetFullPath(args[i + 1]); break;
				case "--asset-version": assetVersion = int.Parse(args[i + 1]); break;
				case "--game-version": gameVersion = args[i + 1]; break;
				default:
					Console.Error.WriteLine("unknown option " + args[i]);
					return 2;
				}
			}
			Rules rules = new Rules(PlayerState.Load(player));
			GameService game = new GameService(rules);
			game.Start(port);
			VersionServer version = new VersionServer(httpPort, "127.0.0.1:" + game.port, assets, assetVersion);
			version.gameVersion = gameVersion;
			rules.storage = version;
			version.Start();
			Console.WriteLine("game server on 127.0.0.1:" + game.port + ", version server on http://127.0.0.1:" + httpPort);
			string line;
			while ((line = Console.ReadLine()) != "quit")
			{
				if (line == null)
				{
					// No console: serve until the process is ended.
					System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
				}
				string[] words = line.Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
				int userID;
				bool done = false;
				if (words.Length >= 2 && int.TryParse(words[1], out userID))
				{
					if (words[0] == "friend")
					{
						done = rules.SendFriendRequest(userID);
					}
					else if (words[0] == "chat" && words.Length == 3)
					{
						done = rules.SendChat(userID, words[2]);
					}
					else if (words[0] == "club")
					{
						done = rules.SendClubJoinRequest(userID);
					}
					else if (words[0] == "challenge")
					{
						done = rules.SendChallenge(userID);
					}
				}
				if (line == "rankend")
				{
					done = rules.EndRank();
				}
				if (done)
				{
					game.SendPushes();
				}
				else
				{
					Console.WriteLine("usage: friend ID | chat ID TEXT | challenge ID | club ID | rankend | quit (ID one of the players)");
				}
			}
			version.Stop();
			game.Stop();
			return 0;
		}
	}
}
