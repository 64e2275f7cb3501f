namespace M63.Tests {
	using System.Net;
	using System.Net.Sockets;
	using System.Threading.Tasks;
	using GameServer;
	using Xunit;

	public class CommunicationTests {
		/// <summary>
		/// Starts the stand-in game server on a free port and returns the address the client is given.
		/// </summary>
		static string StartServer(int playersInGame) {
			// Port 0 lets the system pick a free port, and stopping this listener frees that port
			// for the server.
			var free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			var server = new Server(port, playersInGame);
			// Run never returns, so it goes on a pool thread.
			Task.Run(() => server.Run());
			return "localhost:" + port;
		}

		[Fact]
		public void StartReadsIdMovesMapAndRowBeforeColumn() {
			var comm = new Communication(StartServer(1));
			Assert.Equal(1, comm.Id);
			Assert.Equal(20, comm.Moves);
			Assert.Equal("XX", comm.Map[0, 5]);
			Assert.Equal(" 5", comm.Map[0, 3]);
			// The server sends the start as one-based row 1, column 2, so X is expected to be the
			// zero-based row and Y the column.
			Assert.Equal(0, comm.Me.X);
			Assert.Equal(1, comm.Me.Y);
			Assert.False(comm.HasOpponent);
		}

		[Fact]
		public void SecondPlayerSeesTheFirstAsOpponent() {
			var address = StartServer(2);
			var first = new Communication(address);
			var second = new Communication(address);
			Assert.True(second.HasOpponent);
			Assert.Equal(first.Me.X, second.Opponent.X);
			Assert.Equal(first.Me.Y, second.Opponent.Y);
		}
	}
}
