using ProjectWPF.ViewModel;
using System.Windows.Controls;


namespace ProjectWPF.View
{
    /// <summary>
    /// Interaction logic for AddPlayer.xaml
    /// </summary>
    public partial class AddPlayer : Page
    {
        /// <summary>
        /// Page instance is created anew on each navigation.
        /// </summary>
        public AddPlayer()
        {
            InitializeComponent();
        }
    }
}
