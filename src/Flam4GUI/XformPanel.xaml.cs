/*
 * Panel showing one Xform, held in a dependency property so that XAML bindings can follow it.
 * Create loads the layout from a XAML file and then sets the Xform. The first Loaded event hands
 * the panel to WindowBindings.XformPanelInitializer.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DependencyRegistration;

namespace Flam4GUI
{
    public class XformPanel : UserControl
    {
        internal bool _contentLoaded;
        internal static int XformPanelInitStage;

        internal static DependencyProperty XformProperty =
            DependencyProperty.Register("Xform", typeof(Xform), typeof(XformPanel));

        public XformPanel()
        {
            InitializeComponent();
        }

        public void InitializeComponent()
        {
            if (!_contentLoaded)
            {
                _contentLoaded = true;
                // Loaded fires again each time the panel moves to another parent: wire it once.
                RoutedEventHandler onFirstLoaded = null;
                onFirstLoaded = (sender, e) => { Loaded -= onFirstLoaded; new WindowBindings.XformPanelInitializer(this).Invoke(e); };
                Loaded += onFirstLoaded;
            }
        }

        public Xform get_Xform()
        {
            return (Xform)GetValue(XformProperty);
        }

        public void set_Xform(object x)
        {
            SetValue(XformProperty, x);
        }

        public static XformPanel Create(object xform)
        {
            XformPanel o;
            using (var fs = new FileStream(".\\Resources\\XformPanel.xaml", FileMode.Open, FileAccess.Read))
                o = (XformPanel)XamlReader.Load(fs);
            // Set after loading, so nothing that runs while XamlReader builds the panel sees an
            // Xform; by the first Loaded event it is present.
            o.set_Xform(xform);
            return o;
        }
    }
}
