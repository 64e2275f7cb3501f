namespace M63 {
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Collections.ObjectModel;
	using System.Windows.Controls.Primitives;

	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window {
		private Communication comm;
		ObservableCollection<ObservableCollection<string>> context;
		private LogWindow log = new LogWindow();
		public MainWindow() {
			InitializeComponent();
			Application.Current.ShutdownMode = ShutdownMode.OnMainWindowClose;
			log.Show();
		}

		/// <summary>
		/// Start: a new game on the server typed into ip.
		/// </summary>
		private void Button_Click_4(object sender, RoutedEventArgs e) {
			try {
				comm = new Communication(ip.Text);
				id.Content = "Id: " + comm.Id;
				totalMovesCount.Content = "Tahů celkem: " + comm.Moves;
				Draw();
			}
			catch (System.Exception ex) {
				log.ShowMessage("Start hry selhal: " + ex.Message);
			}
		}

		private void Button_Click(object sender, RoutedEventArgs e) {
			Move("L");
		}

		private void Button_Click_1(object sender, RoutedEventArgs e) {
			Move("N");
		}

		private void Button_Click_2(object sender, RoutedEventArgs e) {
			Move("P");
		}

		private void Button_Click_3(object sender, RoutedEventArgs e) {
			Move("D");
		}

		/// <summary>
		/// Sends one move; a refused move, a move before Start or after the end, or an unreachable
		/// server goes to the log.
		/// </summary>
		private void Move(string move) {
			try {
				comm.Go(move);
				Draw();
			}
			catch (System.Exception ex) {
				log.ShowMessage("Tah " + move + " selhal: " + ex.Message);
			}
		}

		/// <summary>
		/// Shows the labels and the board; "JA" marks the player, "SO" the opponent. After the end
		/// Me is null and the blanked map is shown without marks.
		/// </summary>
		private void Draw() {
			movesCount.Content = "Zbývá tahů: " + comm.Moves;
			if (comm.Me != null) {
				weight.Content = "Váha: " + comm.Me.Value;
				totalWeight.Content = "Celkem: " + comm.Me.TotalValue;
			}
			if (comm.HasOpponent) {
				weightOp.Content = "Váha soupeře: " + comm.Opponent.Value;
				totalWeightOp.Content = "Soupeř celkem: " + comm.Opponent.TotalValue;
			}
			context = new ObservableCollection<ObservableCollection<string>>();
			var board = new UniformGrid { Rows = 10, Columns = 10 };
			for (int x = 0; x < 10; x++) {
				context.Add(new ObservableCollection<string>());
				for (int y = 0; y < 10; y++) {
					var cell = comm.Map[x, y];
					if (comm.Me != null && comm.Me.X == x && comm.Me.Y == y) cell = "JA";
					else if (comm.Me != null && comm.HasOpponent && comm.Opponent.X == x && comm.Opponent.Y == y) cell = "SO";
					context[x].Add(cell);
					board.Children.Add(new Label { Content = cell });
				}
			}
			game.Children.Clear();
			game.Children.Add(board);
		}

		/// <summary>
		/// Arrow keys go to the same handlers as the on-screen buttons, passing null sender and
		/// arguments; other keys are left unhandled.
		/// </summary>
		private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e) {
			switch (e.Key) {
				case Key.Left:
					Button_Click(null, null);
					e.Handled = true;
					break;
				case Key.Up:
					Button_Click_1(null, null);
					e.Handled = true;
					break;
				case Key.Right:
					Button_Click_2(null, null);
					e.Handled = true;
					break;
				case Key.Down:
					Button_Click_3(null, null);
					e.Handled = true;
					break;
				default:
					return;
			}
		}
	}
}
