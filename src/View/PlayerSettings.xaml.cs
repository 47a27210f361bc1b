using System.Windows.Controls;

namespace ProjectWPF.View
{
    /// <summary>
    /// Interaction logic for PlayerSettings.xaml
    /// </summary>
    public partial class PlayerSettings : Page
    {
        /// <summary>
        /// Page instance is created anew on each navigation.
        /// </summary>
        public PlayerSettings()
        {
            InitializeComponent();
        }
    }
}
