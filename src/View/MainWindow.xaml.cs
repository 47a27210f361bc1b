using System.Windows;

namespace ProjectWPF.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Shell window hosting the page navigation.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
