using System.Windows.Controls;

namespace BelsaTra.GarmeRix
{
	/// <summary>
	/// Interaction logic for SearchProposalUserControl.xaml: a search box with a button and the
	/// list of proposals below it.
	/// </summary>
	public partial class SearchProposalUserControl : UserControl
	{
		public SearchProposalUserControl()
		{
			InitializeComponent();
		}
	}
}
