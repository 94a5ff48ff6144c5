using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.FSharp.Core;

namespace Flam4GUI
{
    [Serializable]
    public class NodeCanvas : ResizingCanvas
    {
        internal HashSet<UIElement> descendents = new HashSet<UIElement>();

        /// <summary>
        /// Returns null, which is F# None, when nothing lies under the pointer.
        /// </summary>
        public FSharpOption<UIElement> GetChildBoxHit()
        {
            FSharpOption<UIElement> hit = null;
            // The position is taken relative to this canvas so that it matches the hit-test
            // coordinates.
            Point mousePos = Mouse.GetPosition(this);
            var hitTestParams = new PointHitTestParameters(mousePos);
            HitTestResultCallback resultCallback = hitResult =>
            {
                if (hitResult != null)
                {
                    var element = hitResult.VisualHit as UIElement;
                    if (element != null)
                    {
                        hit = FSharpOption<UIElement>.Some(element);
                    }
                }
                // Stopping after the first result keeps only the topmost visual. If that visual is
                // not a UIElement, the result stays None.
                return HitTestResultBehavior.Stop;
            };
            VisualTreeHelper.HitTest(this, null, resultCallback, hitTestParams);
            return hit;
        }
    }
}
