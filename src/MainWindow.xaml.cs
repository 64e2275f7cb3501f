namespace M63 {
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Collections.ObjectModel;

	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window {
		private Communication comm;
		ObservableCollection<ObservableCollection<string>> context;
		public MainWindow() {
			InitializeComponent();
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
