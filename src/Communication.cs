/*
 * Talks to a game server over HTTP and keeps the last board state it returned. The constructor
 * fetches /start. Each Go call first rejects a move that would leave the 10×10 board or enter an
 * "XX" cell, then sends /tah with the stored Id and reparses the reply into Map, Moves, Me and,
 * when present, Opponent. A reply containing "Konec" or "Chyba" instead shows a message box,
 * blanks the map and sets Me to null.
 */
namespace M63 {
	using System;
	using System.Linq;
	using System.Net;
	using System.Windows;

	class Communication {
		private WebClient client;
		private string address;
		public int Id;
		public string[,] Map;
		public int Moves;
		public bool HasOpponent;
		public Person Me;
		public Person Opponent;
		public Communication(String ip) {
			client = new WebClient();
			address = ip;
			var resp = client.DownloadString("http://"+ address + "/start");
			Id = int.Parse(resp.Split('\n')[0]);
			Moves = int.Parse(resp.Split('\n')[1]);
			Map = new string[10,10];
			for (int x = 0; x < 10; x++) {
				for (int y = 0; y < 20; y += 2) {
					// Each row is read as ten two-character cells, so characters 2 and 3 of a row
					// land in Map[x, 1].
					Map[x, y / 2] = resp.Split('\n')[x + 2].Substring(y,2);
				}	
			}
			if(resp.Split('\n').Count() != 15) {
				HasOpponent = true;
				var oppPosString = resp.Split('\n')[13].Split(' ');
				// The server sends row before column, one-based; both are shifted to zero-based Map
				// indices.
				Opponent = new Person(int.Parse(oppPosString[0])-1, int.Parse(oppPosString[1])-1, int.Parse(oppPosString[2]), int.Parse(oppPosString[3]));
			}
			else {
				HasOpponent = false;
			}
			var myPosString = resp.Split('\n')[12].Split(' ');
			Me = new Person(int.Parse(myPosString[0]) - 1, int.Parse(myPosString[1]) - 1, int.Parse(myPosString[2]), int.Parse(myPosString[3]));
		}
		 
		public void Go(string move) {
			// L and P step the column down or up and N and D the row; an off-board or "XX" target
			// throws before any request is sent.
			switch (move) {
				case "L":
				if (Me.Y - 1 < 0) throw new System.Exception();
				if (Map[Me.X, Me.Y - 1] == "XX") throw new System.Exception();
				break;
				case "N":
					if (Me.X - 1 < 0) throw new System.Exception();
					if (Map[Me.X - 1, Me.Y] == "XX") throw new System.Exception();
					break;
				case "P":
					if (Me.Y + 1 > 9) throw new System.Exception();
					if (Map[Me.X, Me.Y + 1] == "XX") throw new System.Exception();
					break;
				case "D":
					if (Me.X + 1 > 9) throw new System.Exception();
					if (Map[Me.X + 1, Me.Y] == "XX") throw new System.Exception();
					break;
			}
			
			var resp = client.DownloadString("http://" + address + "/tah?id=" + Id +"&pohyb=" + move);
			if (resp.Contains("Konec")) {
				if (!HasOpponent) {
					MessageBox.Show(string.Format("Konec hry! Získali jste {0} bodů.", int.Parse(resp.Split(':')[1])));
				} else {
					// The scores are the second and third space-separated parts after the first
					// colon; a tie shows the losing message.
					var myScore = int.Parse(resp.Split(':')[1].Split(' ')[1]);
					var oppScore = int.Parse(resp.Split(':')[1].Split(' ')[2]);
					if (myScore > oppScore) {
						MessageBox.Show(string.Format("Vyhráli jste! Vaše skore: {0}. Skore soupeře: {1}.", myScore, oppScore));
					}
					else {
						MessageBox.Show(string.Format("Prohráli jste! Vaše skore: {0}. Skore soupeře: {1}.", myScore, oppScore));
					}
				}
				for (int x = 0; x < 10; x++) {
					for (int y = 0; y < 10; y++) {
						Map[x, y] = "";
						Me = null;
					}
				}
				return;
			}
			if (resp.Contains("Chyba")) {
				MessageBox.Show(resp);
				for (int x = 0; x < 10; x++) {
					for (int y = 0; y < 10; y++) {
						Map[x, y] = "";
						Me = null;
					}
				}
				return;
			}
			// A normal reply uses the same layout as /start and is reparsed in place.
			Moves = int.Parse(resp.Split('\n')[1]);
			for (int x = 0; x < 10; x++) {
				for (int y = 0; y < 20; y += 2) {
					Map[x, y / 2] = resp.Split('\n')[x + 2].Substring(y, 2);
				}
			}
			if (resp.Split('\n').Count() != 15) {
				HasOpponent = true;
				var oppPosString = resp.Split('\n')[13].Split(' ');
				Opponent = new Person(int.Parse(oppPosString[0]) - 1, int.Parse(oppPosString[1]) - 1, int.Parse(oppPosString[2]), int.Parse(oppPosString[3]));
			}
			else {
				HasOpponent = false;
			}
			var myPosString = resp.Split('\n')[12].Split(' ');
			Me = new Person(int.Parse(myPosString[0]) - 1, int.Parse(myPosString[1]) - 1, int.Parse(myPosString[2]), int.Parse(myPosString[3]));
		}
	}
}
