using ProjectWPF.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;


namespace ProjectWPF.View
{
    /// <summary>
    /// Interaction logic for Game.xaml
    /// </summary>
    public partial class Game : Page
    {
        
        private GameViewModel gameViewModel;
        private DispatcherTimer _timer;
        private TimeSpan _time;
        public Game()
        {
            
            InitializeComponent();
            // Round length: 600 seconds shows as 00:10:00.
            _time = TimeSpan.FromSeconds(600);
            // Ticks once per second on the UI thread, so it can touch l_timer directly.
            _timer = new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Normal, delegate
            {
                // Display happens before the decrement, so the first tick shows 00:10:00 and the
                // last shows 00:00:00.
                l_timer.Text = _time.ToString("c");
                if (_time == TimeSpan.Zero)
                {
                    _timer.Stop();
                    // DataContext is read at expiry rather than in the constructor, after binding
                    // has set it.
                    gameViewModel = (GameViewModel)this.DataContext;
                    gameViewModel.ToResultScreen();
                }
                _time = _time.Add(TimeSpan.FromSeconds(-1));
            }, Application.Current.Dispatcher);
            // Leaving the page pauses the round; coming back to this page through the journal
            // resumes it, unless the round has already ended.
            Unloaded += delegate { _timer.Stop(); };
            Loaded += delegate { if (_time >= TimeSpan.Zero) { _timer.Start(); } };
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
