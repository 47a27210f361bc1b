using System.Windows.Controls;


namespace ProjectWPF.View
{
    /// <summary>
    /// Interaction logic for Settings.xaml
    /// </summary>
    public partial class Settings : Page
    {
        /// <summary>
        /// Page instance is created anew on each navigation.
        /// </summary>
        public Settings()
        {
            InitializeComponent();
        }
    }
}
