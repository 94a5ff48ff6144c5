/*
 * Main window whose constructor resets the shared libraries through Global.Init, so every new
 * instance empties them, and defers its wiring to WindowBindings until Loaded; Create builds one
 * from MainWindow.xaml via XamlReader.
 */
using System.IO;
using System.Windows;
using System.Windows.Markup;
using DependencyRegistration;

namespace Flam4GUI
{
    public class MainWindow : Window
    {
        internal bool _contentLoaded;

        public MainWindow()
        {
            InitializeComponent();
        }

        public void InitializeComponent()
        {
            if (!_contentLoaded)
            {
                _contentLoaded = true;
                Global.Init();
                Loaded += (sender, e) => new WindowBindings.WindowLoadedBinder(this).Invoke(e);
            }
        }

        public static MainWindow Create()
        {
            // FileMode.Open throws if the file is missing, and the path depends on the working
            // directory.
            using (var fs = new FileStream(".\\Resources\\MainWindow.xaml", FileMode.Open, FileAccess.Read))
                return (MainWindow)XamlReader.Load(fs);
        }
    }
}
