using System.Windows;
using RobotReinToScimitar.ViewModel;

namespace RobotReinToScimitar
{
    public partial class MainWindow : Window
    {
        private MainViewModel vm = new MainViewModel();

        public MainWindow()
        {
            InitializeComponent();
            DataContext = vm;
        }

        private void Get_Click(object sender, RoutedEventArgs e)
        {
            vm.Get((GCommand)((FrameworkElement)sender).Tag);
        }
    }
}
