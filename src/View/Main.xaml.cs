using System.Windows.Controls;


namespace ProjectWPF.View
{
    /// <summary>
    /// Interaction logic for Main.xaml
    /// </summary>
    public partial class Main : Page
    {
        /// <summary>
        /// Page instance is created anew on each navigation.
        /// </summary>
        public Main()
        {
            InitializeComponent();
        }
    }
}
