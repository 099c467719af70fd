using System;
using System.IO;
using System.Windows;
using Common.Theme;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Loads theme.zip from the program's own folder before the first window is made, so that
        /// every {theme:Theme id} binding finds its resource.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            ThemeManager.LoadTheme(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "theme.zip"));
            new Application().Run(new MainWindow());
        }
    }
}
