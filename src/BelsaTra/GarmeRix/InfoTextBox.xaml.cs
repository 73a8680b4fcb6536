using System.Windows;
using System.Windows.Controls;

namespace BelsaTra.GarmeRix
{
	/// <summary>
	/// Interaction logic for InfoTextBox.xaml: a text box that shows a gray hint while it is empty,
	/// with an optional X button that clears it.
	/// </summary>
	public partial class InfoTextBox : UserControl
	{
		public InfoTextBox()
		{
			InitializeComponent();
		}

		public TextBox TextBoxControl
		{
			get { return textBox; }
		}

		public TextBox TextMessageControl
		{
			get { return textMessage; }
		}

		public Button ButtonControl
		{
			get { return xButton; }
		}

		public bool HasXButton
		{
			get { return xButton.Visibility == Visibility.Visible; }
			set { xButton.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
		}

		public string TextBoxInfo
		{
			set { textMessage.Text = value; }
		}

		private void textBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			textMessage.Visibility = string.IsNullOrEmpty(textBox.Text) ? Visibility.Visible : Visibility.Hidden;
		}

		private void xButton_Click(object sender, RoutedEventArgs e)
		{
			textBox.Clear();
		}
	}
}
