using System;
using System.Windows;
using System.Windows.Controls;
using DependencyRegistration;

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
                Loaded += (sender, e) => new WindowBindings.ResizingCanvasInitializer(this).Invoke(e);
            }
            Loaded += (sender, e) => SetSize();
        }

        /// <summary>
        /// Sizes the canvas to reach the far right and bottom edges of its children. A child with
        /// no Left or Top set stands at 0.
        /// </summary>
        public void SetSize()
        {
            double width = 0.0;
            double height = 0.0;
            foreach (UIElement child in Children)
            {
                double left = GetLeft(child);
                double top = GetTop(child);
                width = Math.Max(width, (double.IsNaN(left) ? 0.0 : left) + child.DesiredSize.Width);
                height = Math.Max(height, (double.IsNaN(top) ? 0.0 : top) + child.DesiredSize.Height);
            }
            Width = width;
            Height = height;
        }
    }
}
