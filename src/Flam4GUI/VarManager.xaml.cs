using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DependencyRegistration;

namespace Flam4GUI
{
    [Serializable]
    public class VarManager : UserControl
    {
        internal bool _contentLoaded;

        public VarManager()
        {
            _contentLoaded = false;
            InitializeComponent();
        }

        /// <summary>
        /// Create has already loaded the markup; the Import and Close buttons are wired when
        /// Loaded first fires, once the named elements can be found.
        /// </summary>
        public void InitializeComponent()
        {
            if (!_contentLoaded)
            {
                _contentLoaded = true;
                // Loaded fires again each time the panel moves to another parent: wire it once.
                RoutedEventHandler onFirstLoaded = null;
                onFirstLoaded = (sender, e) => { Loaded -= onFirstLoaded; new WindowBindings.VarManagerInitializer(this).Invoke(e); };
                Loaded += onFirstLoaded;
            }
        }

        public static VarManager Create()
        {
            // The relative path resolves against the process working directory.
            using (var fs = new FileStream(".\\Resources\\VarManager.xaml", FileMode.Open, FileAccess.Read))
                return (VarManager)XamlReader.Load(fs);
        }
    }
}
