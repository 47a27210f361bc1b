using System.Windows.Controls;

namespace ProjectWPF.View
{
    /// <summary>
    /// Interaction logic for ResultScreen.xaml
    /// </summary>
    public partial class ResultScreen : Page
    {
        /// <summary>
        /// Page instance is created anew on each navigation.
        /// </summary>
        public ResultScreen()
        {
            InitializeComponent();
        }
    }
}
