/*
 * Code-behind for a page that only loads its XAML and holds no logic of its own.
 */
using CymeLor.Extensions;
using ProjectWPF.ViewModel;
using System.Windows.Controls;

namespace ProjectWPF.View
{
    /// <summary>
    /// Interaction logic for AddScorePage.xaml
    /// </summary>
    public partial class AddScorePage : Page
    {
        public AddScorePage()
        {
            InitializeComponent();
        }

    }
}
