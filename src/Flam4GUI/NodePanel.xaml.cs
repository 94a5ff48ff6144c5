using System.IO;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using DependencyRegistration;

namespace Flam4GUI
{
    public class NodePanel : UserControl
    {
        internal bool _contentLoaded;
        // variables for tracking the dragging of the panels
        internal double xPos;
        internal double yPos;
        internal NodeCanvas owner;
        internal Canvas childBox;
        // the xform box's Text handler, detached when the node closes
        internal System.EventHandler XformNameChanged;

        /// <summary>
        /// The fields are assigned after InitializeComponent, but that method only subscribes to
        /// Loaded, so the handler still sees these values.
        /// </summary>
        public NodePanel()
        {
            InitializeComponent();
            xPos = 0.0;
            yPos = 0.0;
            owner = null;
            childBox = null;
        }

        internal double oldPosX { get { return xPos; } set { xPos = value; } }
        internal double oldPosY { get { return yPos; } set { yPos = value; } }
        internal NodeCanvas Owner { get { return owner; } set { owner = value; } }
        internal Canvas ChildBox { get { return childBox; } set { childBox = value; } }

        public void InitializeComponent()
        {
            if (!_contentLoaded)
            {
                _contentLoaded = true;
                // Loaded fires again each time the panel moves to another parent: wire it once.
                System.Windows.RoutedEventHandler onFirstLoaded = null;
                onFirstLoaded = (sender, e) => { Loaded -= onFirstLoaded; new WindowBindings.NodePanelInitializer(this).Invoke(e); };
                Loaded += onFirstLoaded;
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if childBox is not a ResizingCanvas. A null
        /// childBox gives NullReferenceException.
        /// </summary>
        public bool ChildBoxHitTest()
        {
            return ((ResizingCanvas)childBox).InputHitTest(Mouse.GetPosition(childBox)) != null;
        }

        /// <summary>
        /// Owner is set after XamlReader.Load, so nothing that runs during loading can see it.
        /// </summary>
        public static NodePanel Create(NodeCanvas owner)
        {
            NodePanel o;
            using (var fs = new FileStream(".\\Resources\\NodePanel.xaml", FileMode.Open, FileAccess.Read))
                o = (NodePanel)XamlReader.Load(fs);
            o.Owner = owner;
            return o;
        }
    }
}
