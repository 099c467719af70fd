using System.Windows;

namespace Example
{
    /// <summary>
    /// The example's one window: its title, background and text come from the loaded theme.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
