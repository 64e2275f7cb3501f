/*
 * Shows a running log, and each ShowMessage call appends its text as a new line.
 */
namespace M63 {
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Threading;

	/// <summary>
	/// Interaction logic for LogWindow.xaml
	/// </summary>
	public partial class LogWindow : Window {
		public LogWindow() {
			this.InitializeComponent();
		}

		public void ShowMessage(string str) {
			text.Text += str + "\n";
		}
	}
}
