using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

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
        /// The markup is loaded only when Loaded fires, not in the constructor, so the child
        /// elements do not exist until the control is first shown.
        /// </summary>
        public void InitializeComponent()
        {
            if (!_contentLoaded)
            {
                _contentLoaded = true;
                Loaded += (sender, e) => Application.LoadComponent(this, new Uri(".\\Resources\\VarManager.xaml", UriKind.Relative));
            }
        }

        public static VarManager Create()
        {
            // The relative path resolves against the process working directory.
            var fs = new FileStream(".\\Resources\\VarManager.xaml", FileMode.Open, FileAccess.Read);
            return (VarManager)XamlReader.Load(fs);
        }
    }
}
