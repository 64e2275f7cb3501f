// A stand-in for the game server that src/Communication.cs talks to, not the real server: one
// fixed map, /start and /tah, one or two players a game.
namespace GameServer {
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Linq;
	using System.Net;
	using System.Text;

	class Player {
		public int Id, Row, Column, Value, Total, Moves = 20;
		public List<Player> Game;
		public string[,] Map;
	}

	public class Server {
		// Ten rows of ten two-character cells: "  " empty, "XX" a wall, a number a weight.
		static readonly string[] Layout = {
			"       5  XX     3  ",
			"  XX         8      ",
			" 2XX      XX        ",
			"      XX        XX 6",
			" 4        XX   9    ",
			"  XX   1        XX  ",
			"         7XX        ",
			"XX   3        XX   2",
			"      XX   5        ",
			" 9            XX    ",
		};
		// The one-based row and column where the first and the second player of a game start.
		static readonly int[][] Starts = { new[] { 1, 2 }, new[] { 10, 9 } };
		static readonly Dictionary<string, int[]> Steps = new Dictionary<string, int[]> {
			{ "N", new[] { -1, 0 } }, { "D", new[] { 1, 0 } }, { "L", new[] { 0, -1 } }, { "P", new[] { 0, 1 } },
		};
		private readonly HttpListener listener = new HttpListener();
		private readonly int playersInGame;
		private readonly List<Player> players = new List<Player>();
		private List<Player> newest;

		public Server(int port, int playersInGame) {
			this.playersInGame = playersInGame;
			listener.Prefixes.Add("http://localhost:" + port + "/");
			listener.Start();
		}

		public static void Main(string[] args) {
			var server = new Server(int.Parse(args[0]), args.Length > 1 ? int.Parse(args[1]) : 1);
			Console.WriteLine("Listening on http://localhost:" + args[0] + "/");
			server.Run();
		}

		public void Run() {
			while (true) {
				var context = listener.GetContext();
				var reply = Encoding.ASCII.GetBytes(Answer(context.Request.Url.AbsolutePath, context.Request.QueryString));
				context.Response.OutputStream.Write(reply, 0, reply.Length);
				context.Response.Close();
			}
		}

		string Answer(string path, NameValueCollection query) {
			if (path == "/start") {
				if (newest == null || newest.Count == playersInGame) newest = new List<Player>();
				var map = new string[10, 10];
				if (newest.Count > 0) map = newest[0].Map;
				else for (int x = 0; x < 10; x++) for (int y = 0; y < 10; y++) map[x, y] = Layout[x].Substring(2 * y, 2);
				var start = Starts[newest.Count];
				var player = new Player { Id = players.Count + 1, Row = start[0] - 1, Column = start[1] - 1, Game = newest, Map = map };
				newest.Add(player);
				players.Add(player);
				return State(player);
			}
			if (path != "/tah") return "Chyba: neznamy pozadavek " + path;
			int id;
			int[] step;
			if (!int.TryParse(query["id"], out id) || id < 1 || id > players.Count) return "Chyba: nezname id " + query["id"];
			var me = players[id - 1];
			if (me.Moves == 0) return "Chyba: hra uz skoncila";
			if (query["pohyb"] == null || !Steps.TryGetValue(query["pohyb"], out step)) return "Chyba: neznamy pohyb " + query["pohyb"];
			int row = me.Row + step[0], column = me.Column + step[1];
			if (row < 0 || row > 9 || column < 0 || column > 9) return "Chyba: tah mimo mapu";
			if (me.Map[row, column] == "XX") return "Chyba: tah do zdi";
			me.Row = row;
			me.Column = column;
			me.Moves--;
			int value;
			if (int.TryParse(me.Map[row, column], out value)) {
				me.Value = value;
				me.Total += value;
				me.Map[row, column] = "  ";
			}
			var opponent = me.Game.FirstOrDefault(p => p != me);
			if (me.Moves == 0) return "Konec: " + me.Total + (opponent == null ? "" : " " + opponent.Total);
			return State(me);
		}

		// Id, moves left, the ten map rows, the player's line and the opponent's, then an empty line.
		static string State(Player me) {
			var text = new StringBuilder(me.Id + "\n" + me.Moves + "\n");
			for (int x = 0; x < 10; x++) {
				for (int y = 0; y < 10; y++) text.Append(me.Map[x, y]);
				text.Append("\n");
			}
			foreach (var p in me.Game.OrderBy(p => p != me)) text.Append((p.Row + 1) + " " + (p.Column + 1) + " " + p.Value + " " + p.Total + "\n");
			return text + "\n";
		}
	}
}
