using System.Windows.Controls;

namespace ProjectWPF.View
{
    /// <summary>
    /// Interaction logic for About.xaml
    /// </summary>
    public partial class About : Page
    {
        /// <summary>
        /// Page instance is created anew on each navigation.
        /// </summary>
        public About()
        {
            InitializeComponent();
        }
    }
}
