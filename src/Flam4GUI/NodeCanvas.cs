using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using DependencyRegistration;
using Microsoft.FSharp.Core;

namespace Flam4GUI
{
    [Serializable]
    public class NodeCanvas : ResizingCanvas
    {
        internal HashSet<UIElement> descendents = new HashSet<UIElement>();

        public void AddDescendent(UIElement node)
        {
            descendents.Add(node);
        }

        public void RemoveDescendent(UIElement node)
        {
            descendents.Remove(node);
        }

        /// <summary>
        /// Returns the node whose child box lies under the pointer, or null, which is F# None,
        /// when there is none.
        /// </summary>
        public FSharpOption<UIElement> GetChildBoxHit()
        {
            FSharpRef<FSharpOption<UIElement>> hit = new FSharpRef<FSharpOption<UIElement>>(null);
            // The position is taken relative to this canvas so that it matches the hit-test
            // coordinates.
            Point mousePos = Mouse.GetPosition(this);
            var hitTestParams = new PointHitTestParameters(mousePos);
            // Each visual under the pointer, topmost first, goes to WindowBindings.CollectChildBoxHit,
            // which keeps the first node whose child box the pointer is over.
            VisualTreeHelper.HitTest(this, null, new WindowBindings.HitTestCollector(hit).Invoke, hitTestParams);
            return hit.contents;
        }
    }
}
