using ProjectWPF.ViewModel;
using System.Windows.Controls;

namespace ProjectWPF.View
{
    /// <summary>
    /// Interaction logic for UpdateScore.xaml
    /// </summary>
    public partial class UpdateScore : Page
    {
        /// <summary>
        /// Page instance is created anew on each navigation.
        /// </summary>
        public UpdateScore()
        {
            InitializeComponent();
        }
    }
}
