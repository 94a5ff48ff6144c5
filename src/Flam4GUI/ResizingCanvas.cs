using System;
using System.Windows;
using System.Windows.Controls;

namespace Flam4GUI
{
    [Serializable]
    public partial class ResizingCanvas : Canvas
    {
        internal bool _contentLoaded;

        public ResizingCanvas()
        {
            _contentLoaded = false;
            InitializeComponent();
        }

        public void InitializeComponent()
        {
            if (!_contentLoaded)
            {
                _contentLoaded = true;
            }
            Loaded += (sender, e) => SetSize();
        }
    }
}
