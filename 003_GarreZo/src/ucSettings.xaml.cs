/*
 * Settings view whose back control, on a left mouse click, asks its hosting main window to return
 * to the home view.
 */
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GarreZo
{
    /// <summary>
    /// Interaction logic for ucSettings.xaml
    /// </summary>
    public partial class ucSettings : UserControl
    {
        

        public ucSettings()
        {
            InitializeComponent();

        }

        private void backsettings_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The control must sit inside a MainWindow, because the containing window is cast to
            // that type.
            MainWindow window = (MainWindow)Window.GetWindow(this);
            window.GoToHome();
        }
    }
}
