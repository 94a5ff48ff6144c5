/*
 * Wires the WPF event handling for the main window and for the node, xform and variation-manager
 * panels it holds, using F# function objects in place of lambdas. Most events are built from the
 * same four pieces: an add function and a remove function that attach a delegate to one control's
 * event, a factory that wraps an F# callback of sender and arguments into that event's delegate
 * type, and a forwarder whose Invoke makes the call. RuntimeHelpers.CreateEvent combines the three
 * functions into an observable event, and AddToObservable subscribes the action class that does
 * the real work. The Loaded actions look up named children with FindName and subscribe them, so a
 * panel's buttons respond only after that panel has loaded. Drag state is kept on the NodePanel
 * itself in oldPosX and oldPosY, which the mouse-down action seeds and the mouse-move action
 * advances on each step.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using FlameData;
using Microsoft.Win32;
using System.Security;

namespace DependencyRegistration
{
    static partial class WindowBindings
    {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int PendingCount = 0;
        /// <summary>
        /// The runtime runs this once, on the first access to a static member of WindowBindings
        /// itself, such as CollectChildBoxHit. Creating one of the nested classes below does not by
        /// itself trigger it, because each nested class has its own type initialization.
        /// </summary>
        static WindowBindings()
        {
          // The Xform dependency property is registered once, by XformPanel's own field: a second
          // Register of the same name on the same owner would throw here.
          Flam4GUI.XformPanel.XformPanelInitStage = 3;
          return;
        }
        /// <summary>
        /// Add function for the main window's Loaded event. CreateEvent calls Invoke with the
        /// delegate that RoutedEventHandlerFactory built, and Invoke attaches that delegate to
        /// Window.Loaded right away.
        /// </summary>
        [System.Serializable]
        internal class LoadedSubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          /// <summary>
          /// The window whose Loaded event is targeted; the constructor sets it once, and nothing
          /// in this file changes it afterwards.
          /// </summary>
          public Flam4GUI.MainWindow Window;
          internal LoadedSubscriber(Flam4GUI.MainWindow window)
          {
            this.Window = window;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.Window.Loaded += eventDelegate;
            // Returns null because F# represents the unit value as null at runtime; every Invoke
            // in this file that returns Unit does the same.
            return null;
          }
        }
        /// <summary>
        /// Remove function paired with LoadedSubscriber. It detaches with -=, which removes a
        /// handler only when it is given the same delegate instance that the add function received.
        /// </summary>
        [System.Serializable]
        internal class LoadedUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.MainWindow Window;
          internal LoadedUnsubscriber(Flam4GUI.MainWindow window)
          {
            this.Window = window;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            // AddToObservable keeps no handle to the subscription, so nothing in this file
            // disposes it and this removal is not reached from the calls shown here.
            this.Window.Loaded -= eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Holds a curried F# callback that takes the sender and then the event arguments, and
        /// exposes an Invoke with the shape of RoutedEventHandler so that a delegate can be bound
        /// to it.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet= System.Runtime.InteropServices.CharSet.Auto), System.Runtime.CompilerServices.SpecialName, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure), System.Serializable]
        internal sealed class RoutedEventForwarder
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
          public RoutedEventForwarder(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            this.callback = callback;
            return;
          }
          internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
          {
            // InvokeFast applies both curried arguments in one call when the callback supports
            // two-argument application, instead of first building an intermediate function for the
            // sender alone and then applying it to the arguments.
            Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
            return;
          }
        }
        /// <summary>
        /// Delegate factory for the main window's Loaded event. CreateEvent hands it the callback
        /// that should run when the event fires, and it returns a RoutedEventHandler that reaches
        /// that callback through a new forwarder.
        /// </summary>
        [System.Serializable]
        internal class RoutedEventHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.RoutedEventHandler>
        {
          internal RoutedEventHandlerFactory()
          {
            return;
          }
          public override System.Windows.RoutedEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            // Each call makes a fresh forwarder, so each subscription gets its own delegate
            // instance whose target is that forwarder; this is the exact instance the subscriber
            // adds and any later removal would have to match.
            return new System.Windows.RoutedEventHandler(new WindowBindings.RoutedEventForwarder(callback).Invoke);
          }
        }
        /// <summary>
        /// Add function for the Click event of the button it is constructed with;
        /// WindowLoadedBinder passes in the window's NewNodeButton.
        /// </summary>
        internal class ButtonClickSubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.Button button;
          internal ButtonClickSubscriber(System.Windows.Controls.Button button)
          {
            this.button = button;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.button.Click += eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Remove function for the same button's Click event; it detaches only the very delegate
        /// instance that ButtonClickSubscriber attached.
        /// </summary>
        internal class ButtonClickUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.Button button;
          internal ButtonClickUnsubscriber(System.Windows.Controls.Button button)
          {
            this.button = button;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.button.Click -= eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Forwarder for NewNodeButton clicks, shaped like RoutedEventHandler so the factory below
        /// can bind a delegate to its Invoke method.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet= System.Runtime.InteropServices.CharSet.Auto), System.Runtime.CompilerServices.SpecialName, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure), System.Serializable]
        internal sealed class ButtonClickForwarder
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
          public ButtonClickForwarder(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            this.callback = callback;
            return;
          }
          internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
          {
            // The sender and the routed arguments are passed on unchanged; the callback decides
            // what to do with them.
            Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
            return;
          }
        }
        /// <summary>
        /// Builds the Click delegate for NewNodeButton. Button.Click uses RoutedEventHandler, so
        /// the result has the same delegate type as the Loaded factory's, but it goes through its
        /// own forwarder class.
        /// </summary>
        [System.Serializable]
        internal class ButtonClickHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.RoutedEventHandler>
        {
          internal ButtonClickHandlerFactory()
          {
            return;
          }
          public override System.Windows.RoutedEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            return new System.Windows.RoutedEventHandler(new WindowBindings.ButtonClickForwarder(callback).Invoke);
          }
        }
        /// <summary>
        /// Click action for NewNodeButton: creates a NodePanel for the window's NodeChart canvas
        /// and places it on that canvas.
        /// </summary>
        [System.Serializable]
        internal class NewNodeAdder : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.MainWindow Window;
          internal NewNodeAdder(Flam4GUI.MainWindow window)
          {
            this.Window = window;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventArgs e)
          {
            // FindName resolves the name in the window's name scope. The cast throws
            // InvalidCastException if the element is not a NodeCanvas; if no element has that
            // name, nodeChart is null and the Children access below throws NullReferenceException.
            Flam4GUI.NodeCanvas nodeChart = (Flam4GUI.NodeCanvas)this.Window.FindName("NodeChart");
            // Create receives the canvas the node belongs to, before the node is placed anywhere.
            Flam4GUI.NodePanel node = Flam4GUI.NodePanel.Create(nodeChart);
            // The node goes in as a visual child and is also recorded through AddDescendent.
            // NodePanelRemover undoes both steps, removing the node from its parent panel and
            // calling RemoveDescendent on its Owner, so the two must stay paired.
            nodeChart.Children.Add(node);
            nodeChart.AddDescendent(node);
            return null;
          }
        }
        /// <summary>
        /// Add function for the Click event of the main window's MenuQuit item. MenuItem.Click is a
        /// routed event with the same RoutedEventHandler type as Button.Click.
        /// </summary>
        internal class MenuQuitClickSubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.MenuItem menuQuit;
          internal MenuQuitClickSubscriber(System.Windows.Controls.MenuItem menuQuit)
          {
            this.menuQuit = menuQuit;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.menuQuit.Click += eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Remove function for MenuQuit's Click event, matching the delegate instance
        /// MenuQuitClickSubscriber attached.
        /// </summary>
        internal class MenuQuitClickUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.MenuItem menuQuit;
          internal MenuQuitClickUnsubscriber(System.Windows.Controls.MenuItem menuQuit)
          {
            this.menuQuit = menuQuit;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.menuQuit.Click -= eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Forwarder for MenuQuit clicks; its Invoke has the RoutedEventHandler signature so that a
        /// delegate can be bound to it.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet= System.Runtime.InteropServices.CharSet.Auto), System.Runtime.CompilerServices.SpecialName, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure), System.Serializable]
        internal sealed class MenuQuitClickForwarder
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
          public MenuQuitClickForwarder(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            this.callback = callback;
            return;
          }
          internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
          {
            Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
            return;
          }
        }
        /// <summary>
        /// Builds the Click delegate for MenuQuit around the callback CreateEvent supplies, with a
        /// fresh forwarder for each subscription.
        /// </summary>
        [System.Serializable]
        internal class MenuQuitClickHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.RoutedEventHandler>
        {
          internal MenuQuitClickHandlerFactory()
          {
            return;
          }
          public override System.Windows.RoutedEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            return new System.Windows.RoutedEventHandler(new WindowBindings.MenuQuitClickForwarder(callback).Invoke);
          }
        }
        /// <summary>
        /// Click action for MenuQuit: closes the main window it was constructed with.
        /// </summary>
        [System.Serializable]
        internal class WindowCloseHandler : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.MainWindow Window;
          internal WindowCloseHandler(Flam4GUI.MainWindow window)
          {
            this.Window = window;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventArgs e)
          {
            // Window.Close raises the window's Closing and Closed events as usual, so any handlers
            // on those still run after this call.
            this.Window.Close();
            return null;
          }
        }
        /// <summary>
        /// Runs when the main window has loaded and wires NewNodeButton to NewNodeAdder and
        /// MenuQuit to WindowCloseHandler. It looks the controls up by name at that moment, so both
        /// must exist in the window's markup; a missing name leaves a null control and the
        /// subscription call throws when it tries to attach.
        /// </summary>
        [System.Serializable]
        internal class WindowLoadedBinder : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.MainWindow Window;
          internal WindowLoadedBinder(Flam4GUI.MainWindow window)
          {
            this.Window = window;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventArgs e)
          {
            // The cast throws InvalidCastException if the element named NewNodeButton is some
            // other kind of control.
            System.Windows.Controls.Button newNodeButton = (System.Windows.Controls.Button)this.Window.FindName("NewNodeButton");
            // CreateEvent packages the add, remove and delegate-factory functions as an observable
            // event, and AddToObservable subscribes NewNodeAdder at once; subscribing calls
            // ButtonClickSubscriber, so the Click handler is attached here and not on first click.
            Microsoft.FSharp.Control.CommonExtensions.AddToObservable<System.Windows.RoutedEventArgs>(Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.RoutedEventHandler, System.Windows.RoutedEventArgs>(new WindowBindings.ButtonClickSubscriber(newNodeButton), new WindowBindings.ButtonClickUnsubscriber(newNodeButton), new WindowBindings.ButtonClickHandlerFactory()), new WindowBindings.NewNodeAdder(this.Window));
            // MenuQuit is looked up only after the button is wired, so a failing lookup here still
            // leaves NewNodeButton working.
            System.Windows.Controls.MenuItem menuQuit = (System.Windows.Controls.MenuItem)this.Window.FindName("MenuQuit");
            // Same pattern for the menu item; clicking it runs WindowCloseHandler with the window
            // captured when this binder was created.
            Microsoft.FSharp.Control.CommonExtensions.AddToObservable<System.Windows.RoutedEventArgs>(Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.RoutedEventHandler, System.Windows.RoutedEventArgs>(new WindowBindings.MenuQuitClickSubscriber(menuQuit), new WindowBindings.MenuQuitClickUnsubscriber(menuQuit), new WindowBindings.MenuQuitClickHandlerFactory()), new WindowBindings.WindowCloseHandler(this.Window));
            return null;
          }
        }
        /// <summary>
        /// Add function for a NodePanel's Loaded event. Together with NodePanelLoadedUnsubscriber
        /// and NodePanelEventHandlerFactory it exposes that event as an observable for a node.
        /// </summary>
        [System.Serializable]
        internal class NodePanelLoadedSubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.NodePanel Node;
          internal NodePanelLoadedSubscriber(Flam4GUI.NodePanel node)
          {
            this.Node = node;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.Node.Loaded += eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Remove function for a node's Loaded event; it detaches only the delegate instance the
        /// paired subscriber attached.
        /// </summary>
        [System.Serializable]
        internal class NodePanelLoadedUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.NodePanel Node;
          internal NodePanelLoadedUnsubscriber(Flam4GUI.NodePanel node)
          {
            this.Node = node;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.Node.Loaded -= eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Forwarder for a node's Loaded event, shaped like RoutedEventHandler so the factory below
        /// can bind a delegate to its Invoke.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet= System.Runtime.InteropServices.CharSet.Auto), System.Runtime.CompilerServices.SpecialName, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure), System.Serializable]
        internal sealed class NodePanelEventForwarder
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
          public NodePanelEventForwarder(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            this.callback = callback;
            return;
          }
          internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
          {
            Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
            return;
          }
        }
        /// <summary>
        /// Builds the Loaded delegate for a node, one fresh forwarder per subscription, around the
        /// callback CreateEvent supplies.
        /// </summary>
        [System.Serializable]
        internal class NodePanelEventHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.RoutedEventHandler>
        {
          internal NodePanelEventHandlerFactory()
          {
            return;
          }
          public override System.Windows.RoutedEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            return new System.Windows.RoutedEventHandler(new WindowBindings.NodePanelEventForwarder(callback).Invoke);
          }
        }
        /// <summary>
        /// Add function for the Click event of a node's CloseButton, which NodePanelInitializer
        /// finds by name inside the node.
        /// </summary>
        internal class CloseButtonClickSubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.Button CloseButton;
          internal CloseButtonClickSubscriber(System.Windows.Controls.Button closeButton)
          {
            this.CloseButton = closeButton;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.CloseButton.Click += eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Remove function for a node's CloseButton Click, matching the delegate instance the
        /// paired subscriber attached.
        /// </summary>
        internal class CloseButtonClickUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.Button CloseButton;
          internal CloseButtonClickUnsubscriber(System.Windows.Controls.Button closeButton)
          {
            this.CloseButton = closeButton;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.CloseButton.Click -= eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Forwarder for a node's CloseButton clicks; its Invoke has the RoutedEventHandler
        /// signature.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet= System.Runtime.InteropServices.CharSet.Auto), System.Runtime.CompilerServices.SpecialName, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure), System.Serializable]
        internal sealed class CloseButtonClickForwarder
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
          public CloseButtonClickForwarder(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            this.callback = callback;
            return;
          }
          internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
          {
            Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
            return;
          }
        }
        /// <summary>
        /// Builds the Click delegate for a node's CloseButton around the callback CreateEvent
        /// supplies.
        /// </summary>
        [System.Serializable]
        internal class CloseButtonClickHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.RoutedEventHandler>
        {
          internal CloseButtonClickHandlerFactory()
          {
            return;
          }
          public override System.Windows.RoutedEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            return new System.Windows.RoutedEventHandler(new WindowBindings.CloseButtonClickForwarder(callback).Invoke);
          }
        }
        /// <summary>
        /// Click action for a node's CloseButton. It takes the node out of its current parent
        /// panel, drops it from its Owner's descendants and detaches the Text watcher that
        /// NodePanelInitializer attached to the node's combo box.
        /// </summary>
        [System.Serializable]
        internal class NodePanelRemover : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.NodePanel Node;
          internal NodePanelRemover(Flam4GUI.NodePanel node)
          {
            this.Node = node;
            return;
          }
          /// <summary>
          /// The node's Parent is cast to Panel, so this works whether the node sits on the owner
          /// canvas or inside another node's ChildBox, both of which are panels; a null parent, as
          /// after an earlier removal, would throw.
          /// </summary>
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventArgs e)
          {
            ((System.Windows.Controls.Panel)this.Node.Parent).Children.Remove(this.Node);
            // RemoveDescendent is the counterpart of the AddDescendent call that NewNodeAdder
            // makes when the node is created.
            this.Node.Owner.RemoveDescendent(this.Node);
            // RemoveValueChanged matches on both the component and the handler, so it needs the
            // same XformComboBox and the same EventHandler instance that AddValueChanged received;
            // that is why the handler is read back from Node.XformNameChanged instead of being
            // rebuilt here.
            System.ComponentModel.DependencyPropertyDescriptor.FromProperty(System.Windows.Controls.ComboBox.TextProperty, typeof(System.Windows.Controls.ComboBox)).RemoveValueChanged(this.Node.FindName("XformComboBox"), this.Node.XformNameChanged);
            // Marking the click handled stops the routed Click from bubbling on to the node's
            // ancestor elements once the node has been removed.
            e.Handled = true;
            return null;
          }
        }
        /// <summary>
        /// Add function for the Click event of a node's NewXformButton.
        /// </summary>
        internal class NewXformButtonClickSubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.Button newXformButton;
          internal NewXformButtonClickSubscriber(System.Windows.Controls.Button newXformButton)
          {
            this.newXformButton = newXformButton;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.newXformButton.Click += eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Remove function for NewXformButton's Click event, matching the delegate instance the
        /// paired subscriber attached.
        /// </summary>
        internal class NewXformButtonClickUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.Button newXformButton;
          internal NewXformButtonClickUnsubscriber(System.Windows.Controls.Button newXformButton)
          {
            this.newXformButton = newXformButton;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.newXformButton.Click -= eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Forwarder for NewXformButton clicks; its Invoke has the RoutedEventHandler signature so
        /// a delegate can be bound to it.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet= System.Runtime.InteropServices.CharSet.Auto), System.Runtime.CompilerServices.SpecialName, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure), System.Serializable]
        internal sealed class NewXformButtonForwarder
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
          public NewXformButtonForwarder(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            this.callback = callback;
            return;
          }
          internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
          {
            Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
            return;
          }
        }
        /// <summary>
        /// Builds the Click delegate for NewXformButton, one fresh forwarder per subscription.
        /// </summary>
        [System.Serializable]
        internal class NewXformButtonHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.RoutedEventHandler>
        {
          internal NewXformButtonHandlerFactory()
          {
            return;
          }
          public override System.Windows.RoutedEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            return new System.Windows.RoutedEventHandler(new WindowBindings.NewXformButtonForwarder(callback).Invoke);
          }
        }
        /// <summary>
        /// Click action for a node's NewXformButton: creates an xform, adds it to the shared
        /// XformLibrary and selects it in this node's combo box.
        /// </summary>
        internal class NewXformAdder : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.ComboBox xformBox;
          internal NewXformAdder(System.Windows.Controls.ComboBox xformBox)
          {
            this.xformBox = xformBox;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventArgs e)
          {
            // Every new xform starts with the same name; typing in the combo box afterwards
            // renames the selected one through XformNameSync.
            Flam4GUI.Xform xform = Flam4GUI.Xform.Create("xform");
            // The library is shared through Flam4GUI.Global, so the new xform is added there for
            // every node, not only the one whose button was clicked.
            Flam4GUI.Global.Library.XformLibrary.Add(xform);
            // Setting SelectedItem raises SelectionChanged, so XformSelectionChangedHandler runs
            // and shows an XformPanel for the new xform. WPF ignores a SelectedItem that is not
            // among the box's items, so this relies on the library Add above having made the xform
            // one of them.
            this.xformBox.SelectedItem = xform;
            return null;
          }
        }
        /// <summary>
        /// Add function for the SelectionChanged event of a node's XformComboBox. SelectionChanged
        /// has its own delegate type, so these classes take SelectionChangedEventHandler instead of
        /// RoutedEventHandler.
        /// </summary>
        internal class XformSelectionSubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Controls.SelectionChangedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.ComboBox xformBox;
          internal XformSelectionSubscriber(System.Windows.Controls.ComboBox xformBox)
          {
            this.xformBox = xformBox;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Controls.SelectionChangedEventHandler eventDelegate)
          {
            this.xformBox.SelectionChanged += eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Remove function for the combo box's SelectionChanged event, matching the delegate
        /// instance XformSelectionSubscriber attached.
        /// </summary>
        internal class XformSelectionUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Controls.SelectionChangedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.ComboBox xformBox;
          internal XformSelectionUnsubscriber(System.Windows.Controls.ComboBox xformBox)
          {
            this.xformBox = xformBox;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Controls.SelectionChangedEventHandler eventDelegate)
          {
            this.xformBox.SelectionChanged -= eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Forwarder for SelectionChanged; its Invoke takes SelectionChangedEventArgs so the
        /// callback receives the added and removed items.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet= System.Runtime.InteropServices.CharSet.Auto), System.Runtime.CompilerServices.SpecialName, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure), System.Serializable]
        internal sealed class SelectionChangedForwarder
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Controls.SelectionChangedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
          public SelectionChangedForwarder(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Controls.SelectionChangedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            this.callback = callback;
            return;
          }
          internal void Invoke(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
          {
            Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.Controls.SelectionChangedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
            return;
          }
        }
        /// <summary>
        /// Same factory shape as the routed ones, but it produces a SelectionChangedEventHandler,
        /// the delegate type that SelectionChanged requires.
        /// </summary>
        [System.Serializable]
        internal class SelectionChangedHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Controls.SelectionChangedEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.Controls.SelectionChangedEventHandler>
        {
          internal SelectionChangedHandlerFactory()
          {
            return;
          }
          public override System.Windows.Controls.SelectionChangedEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Controls.SelectionChangedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            return new System.Windows.Controls.SelectionChangedEventHandler(new WindowBindings.SelectionChangedForwarder(callback).Invoke);
          }
        }
        /// <summary>
        /// Selection action for a node's combo box. It tells four cases apart: the new-xform button
        /// row, an xform, no selection, and anything else such as NoneContainer, and keeps the
        /// XformSelector panel in step with the choice.
        /// </summary>
        internal class XformSelectionChangedHandler : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Controls.SelectionChangedEventArgs, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.ComboBox xformBox;
          public System.Windows.Controls.DockPanel selector;
          public System.Windows.Controls.ComboBoxItem noneContainer;
          /// <summary>
          /// Kept as object because FindName returns object and the value is only compared with the
          /// selection, never used as a control.
          /// </summary>
          public object newXformButtonContainer;
          internal XformSelectionChangedHandler(object newXformButtonContainer, System.Windows.Controls.ComboBox xformBox, System.Windows.Controls.DockPanel selector, System.Windows.Controls.ComboBoxItem noneContainer)
          {
            this.newXformButtonContainer = newXformButtonContainer;
            this.xformBox = xformBox;
            this.selector = selector;
            this.noneContainer = noneContainer;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Controls.SelectionChangedEventArgs e)
          {
            // RemovedItems holds what was selected before this change; on the first selection it
            // is empty, and previous is then null.
            System.Collections.IList removedItems = e.RemovedItems;
            object previous = removedItems.Count == 0 ? null : removedItems[0];
            // The box's current SelectedItem is read instead of e.AddedItems, so a nested change
            // made by this handler is already reflected here.
            object selected = this.xformBox.SelectedItem;
            // Case one: the row holding the new-xform button became selected. The selection goes
            // back to previous, and that assignment raises SelectionChanged again, so a nested run
            // handles previous through the other branches. GenericEqualityIntrinsic is F#
            // structural equality, which calls Equals and copes with null on either side.
            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<object>(selected, this.newXformButtonContainer))
            {
              this.xformBox.SelectedItem = previous;
              return null;
            }
            // Case two: an xform was picked. The selector is emptied and a new XformPanel is
            // created for it, so each pick builds a fresh panel and the panel for the earlier
            // xform is dropped.
            if (selected is Flam4GUI.Xform)
            {
              this.selector.Children.Clear();
              this.selector.Children.Add(Flam4GUI.XformPanel.Create(selected));
              return null;
            }
            // Case three: the selection became null. The earlier item is restored, which again
            // raises SelectionChanged for it.
            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<object>(selected, null))
            {
              this.xformBox.SelectedItem = previous;
              return null;
            }
            // Case four: anything else, such as the NoneContainer row. The selector is cleared and
            // the selection is set to NoneContainer. When NoneContainer was already selected,
            // setting it again is not a change and raises no event; otherwise the nested run lands
            // in this same branch and stops there.
            this.selector.Children.Clear();
            this.xformBox.SelectedItem = this.noneContainer;
            return null;
          }
        }
        /// <summary>
        /// EventHandler target for value changes of the combo box's Text property. It copies the
        /// box's current text into the Name of the selected xform, so the text field of an editable
        /// box works as a rename field.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet= System.Runtime.InteropServices.CharSet.Auto), System.Runtime.CompilerServices.SpecialName, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class XformNameSync
        {
          public System.Windows.Controls.ComboBox xformBox;
          public XformNameSync(System.Windows.Controls.ComboBox xformBox)
          {
            this.xformBox = xformBox;
            return;
          }
          /// <summary>
          /// NodePanelInitializer binds its Invoke to an EventHandler, and that handler is stored
          /// on the node so the same instance can be removed later.
          /// </summary>
          internal void Invoke(object sender, System.EventArgs e)
          {
            // Only an Xform selection is renamed; with NoneContainer, the button row or nothing
            // selected, the text change is ignored.
            object selected = xformBox.SelectedItem;
            if (selected is Flam4GUI.Xform)
            {
              ((Flam4GUI.Xform)selected).set_Name(xformBox.Text);
            }
          }
        }
        /// <summary>
        /// Add function for MouseLeftButtonDown on the rectangle named MoveThumb, which is the drag
        /// handle of a node.
        /// </summary>
        internal class MoveThumbMouseDownSubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Shapes.Rectangle dragger;
          internal MoveThumbMouseDownSubscriber(System.Windows.Shapes.Rectangle dragger)
          {
            this.dragger = dragger;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Input.MouseButtonEventHandler eventDelegate)
          {
            this.dragger.MouseLeftButtonDown += eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Remove function for the thumb's MouseLeftButtonDown, matching the delegate instance the
        /// paired subscriber attached.
        /// </summary>
        internal class MoveThumbMouseDownUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Shapes.Rectangle dragger;
          internal MoveThumbMouseDownUnsubscriber(System.Windows.Shapes.Rectangle dragger)
          {
            this.dragger = dragger;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Input.MouseButtonEventHandler eventDelegate)
          {
            this.dragger.MouseLeftButtonDown -= eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Forwarder for left-button presses; its Invoke has the MouseButtonEventHandler signature
        /// so that a delegate can be bound to it.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet= System.Runtime.InteropServices.CharSet.Auto), System.Runtime.CompilerServices.SpecialName, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure), System.Serializable]
        internal sealed class MouseButtonForwarder
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>> callback;
          public MouseButtonForwarder(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            this.callback = callback;
            return;
          }
          internal void Invoke(object sender, System.Windows.Input.MouseButtonEventArgs e)
          {
            Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.Input.MouseButtonEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
            return;
          }
        }
        /// <summary>
        /// Builds the MouseButtonEventHandler for the thumb's button-down event, one fresh
        /// forwarder per subscription.
        /// </summary>
        [System.Serializable]
        internal class MouseButtonHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.Input.MouseButtonEventHandler>
        {
          internal MouseButtonHandlerFactory()
          {
            return;
          }
          public override System.Windows.Input.MouseButtonEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            return new System.Windows.Input.MouseButtonEventHandler(new WindowBindings.MouseButtonForwarder(callback).Invoke);
          }
        }
        /// <summary>
        /// Mouse-down action on a node's MoveThumb: captures the mouse to the thumb and records
        /// where the press happened, in the coordinates of the node's parent, as the origin of the
        /// drag.
        /// </summary>
        internal class NodeDragStarter : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.NodePanel Node;
          public System.Windows.Shapes.Rectangle dragger;
          internal NodeDragStarter(Flam4GUI.NodePanel node, System.Windows.Shapes.Rectangle dragger)
          {
            this.Node = node;
            this.dragger = dragger;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Input.MouseButtonEventArgs e)
          {
            // Capture sends later moves and the button release to the thumb even when the pointer
            // runs ahead of it, outside its bounds; NodeDragMoveHandler and NodeDropHandler both
            // rely on receiving those events.
            e.MouseDevice.Capture(this.dragger);
            // Positions are read relative to the node's parent, the same frame NodeDragMoveHandler
            // uses, so their difference is the distance moved in Canvas.Left and Canvas.Top units.
            this.Node.oldPosX = e.GetPosition((System.Windows.UIElement)this.Node.Parent).X;
            this.Node.oldPosY = e.GetPosition((System.Windows.UIElement)this.Node.Parent).Y;
            // Marking the press handled keeps it from bubbling on to the node or to the canvas
            // underneath.
            e.Handled = true;
            return null;
          }
        }
        /// <summary>
        /// Add function for MouseLeftButtonUp on the same MoveThumb rectangle.
        /// </summary>
        internal class MoveThumbMouseUpSubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Shapes.Rectangle dragger;
          internal MoveThumbMouseUpSubscriber(System.Windows.Shapes.Rectangle dragger)
          {
            this.dragger = dragger;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Input.MouseButtonEventHandler eventDelegate)
          {
            this.dragger.MouseLeftButtonUp += eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Remove function for the thumb's MouseLeftButtonUp, matching the delegate instance the
        /// paired subscriber attached.
        /// </summary>
        internal class MoveThumbMouseUpUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Shapes.Rectangle dragger;
          internal MoveThumbMouseUpUnsubscriber(System.Windows.Shapes.Rectangle dragger)
          {
            this.dragger = dragger;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Input.MouseButtonEventHandler eventDelegate)
          {
            this.dragger.MouseLeftButtonUp -= eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Forwarder for left-button releases; its Invoke has the MouseButtonEventHandler
        /// signature.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet= System.Runtime.InteropServices.CharSet.Auto), System.Runtime.CompilerServices.SpecialName, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure), System.Serializable]
        internal sealed class MouseButtonUpForwarder
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>> callback;
          public MouseButtonUpForwarder(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            this.callback = callback;
            return;
          }
          internal void Invoke(object sender, System.Windows.Input.MouseButtonEventArgs e)
          {
            Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.Input.MouseButtonEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
            return;
          }
        }
        /// <summary>
        /// Builds the MouseButtonEventHandler for the thumb's button-up event around the callback
        /// CreateEvent supplies.
        /// </summary>
        [System.Serializable]
        internal class MouseButtonUpHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.Input.MouseButtonEventHandler>
        {
          internal MouseButtonUpHandlerFactory()
          {
            return;
          }
          public override System.Windows.Input.MouseButtonEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            return new System.Windows.Input.MouseButtonEventHandler(new WindowBindings.MouseButtonUpForwarder(callback).Invoke);
          }
        }
        /// <summary>
        /// Button-up action on the thumb: ends the drag and re-parents the node, either into the
        /// child box of a node under the pointer or back onto its Owner, placed so that the point
        /// where it was grabbed stays under the pointer.
        /// </summary>
        [System.Serializable]
        internal class NodeDropHandler : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.NodePanel Node;
          internal NodeDropHandler(Flam4GUI.NodePanel node)
          {
            this.Node = node;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Input.MouseButtonEventArgs e)
          {
            // Capture(null) releases the capture that NodeDragStarter took, so later mouse input
            // goes to whatever is under the pointer again.
            e.MouseDevice.Capture(null);
            Point dropPoint;
            Point grabPoint;
            // GetChildBoxHit returns an F# option, and F# represents None as null, which is why
            // the test below compares with null.
            Microsoft.FSharp.Core.FSharpOption<System.Windows.UIElement> childBoxHit = this.Node.Owner.GetChildBoxHit();
            // No child box under the pointer: the node goes back to its Owner. If it was already
            // there, it is removed and added again, which moves it to the end of the Owner's
            // children.
            if (childBoxHit == null)
            {
              // dropPoint is the pointer in the coordinates of the container that will hold the
              // node; grabPoint is the pointer inside the node itself.
              dropPoint = System.Windows.Input.Mouse.GetPosition(this.Node.Owner);
              // Both points are read while the node is still attached to its old parent, before
              // the removal just below.
              grabPoint = e.GetPosition(this.Node);
              ((System.Windows.Controls.Panel)this.Node.Parent).Children.Remove(this.Node);
              this.Node.Owner.Children.Add(this.Node);
            }
            else
            {
              // The cast assumes the hit element is a NodePanel. The target is that panel's
              // ChildBox, the canvas that NodePanelInitializer fills in from the element named
              // ChildrenBox.
              System.Windows.Controls.Canvas targetBox = ((Flam4GUI.NodePanel)childBoxHit.Value).ChildBox;
              // The drop point is measured against the target box, so the node's new position is
              // relative to that box and not to the owner.
              dropPoint = System.Windows.Input.Mouse.GetPosition(targetBox);
              grabPoint = e.GetPosition(this.Node);
              ((System.Windows.Controls.Panel)this.Node.Parent).Children.Remove(this.Node);
              targetBox.Children.Add(this.Node);
            }
            // Subtracting the grab offset gives the node's new top-left corner. Example: the
            // pointer at (300, 200) in the target and at (20, 10) inside the node gives Left 280
            // and Top 190.
            double x = dropPoint.X - grabPoint.X;
            double y = dropPoint.Y - grabPoint.Y;
            // These attached values place the node only if its new parent is a Canvas, which
            // ChildBox is; afterwards the new parent is asked to measure itself with a zero
            // available size straight away.
            System.Windows.Controls.Canvas.SetLeft(this.Node, x);
            System.Windows.Controls.Canvas.SetTop(this.Node, y);
            ((System.Windows.UIElement)this.Node.Parent).Measure(new System.Windows.Size());
            // Marking the release handled keeps it from bubbling to the target node or the canvas
            // underneath.
            e.Handled = true;
            return null;
          }
        }
        /// <summary>
        /// Add function for MouseMove on the MoveThumb rectangle.
        /// </summary>
        internal class MoveThumbMouseMoveSubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Shapes.Rectangle dragger;
          internal MoveThumbMouseMoveSubscriber(System.Windows.Shapes.Rectangle dragger)
          {
            this.dragger = dragger;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Input.MouseEventHandler eventDelegate)
          {
            this.dragger.MouseMove += eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Remove function for the thumb's MouseMove, matching the delegate instance the paired
        /// subscriber attached.
        /// </summary>
        internal class MoveThumbMouseMoveUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Shapes.Rectangle dragger;
          internal MoveThumbMouseMoveUnsubscriber(System.Windows.Shapes.Rectangle dragger)
          {
            this.dragger = dragger;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Input.MouseEventHandler eventDelegate)
          {
            this.dragger.MouseMove -= eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Forwarder for pointer moves; MouseMove uses MouseEventHandler, not the button-event
        /// delegate type.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet= System.Runtime.InteropServices.CharSet.Auto), System.Runtime.CompilerServices.SpecialName, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure), System.Serializable]
        internal sealed class MouseMoveForwarder
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseEventArgs, Microsoft.FSharp.Core.Unit>> callback;
          public MouseMoveForwarder(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            this.callback = callback;
            return;
          }
          internal void Invoke(object sender, System.Windows.Input.MouseEventArgs e)
          {
            Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.Input.MouseEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
            return;
          }
        }
        /// <summary>
        /// Builds the MouseEventHandler for the thumb's MouseMove event, one fresh forwarder per
        /// subscription.
        /// </summary>
        [System.Serializable]
        internal class MouseMoveHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.Input.MouseEventHandler>
        {
          internal MouseMoveHandlerFactory()
          {
            return;
          }
          public override System.Windows.Input.MouseEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            return new System.Windows.Input.MouseEventHandler(new WindowBindings.MouseMoveForwarder(callback).Invoke);
          }
        }
        /// <summary>
        /// Mouse-move action on the thumb: while the left button is held, it shifts the node by the
        /// distance the pointer moved since the last event and then advances the stored origin.
        /// </summary>
        [System.Serializable]
        internal class NodeDragMoveHandler : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseEventArgs, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.NodePanel Node;
          internal NodeDragMoveHandler(Flam4GUI.NodePanel node)
          {
            this.Node = node;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Input.MouseEventArgs e)
          {
            // Moves with the left button up are ignored, so hovering over the thumb does nothing;
            // while capture from NodeDragStarter is held, moves arrive even off the thumb.
            if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
              return null;
            // Read in the parent's coordinates, the same frame NodeDragStarter used for oldPosX
            // and oldPosY.
            double newPosX = e.GetPosition((System.Windows.UIElement)this.Node.Parent).X;
            double newPosY = e.GetPosition((System.Windows.UIElement)this.Node.Parent).Y;
            // Canvas.GetLeft returns NaN when Left was never set, and NaN is treated as 0 here.
            // Example: Left 100, origin X 50 and the pointer now at 65 gives a new Left of 115 and
            // a new origin of 65.
            double left = System.Windows.Controls.Canvas.GetLeft(this.Node);
            double l = (newPosX - this.Node.oldPosX) + (double.IsNaN(left) ? 0.0 : left);
            double top = System.Windows.Controls.Canvas.GetTop(this.Node);
            double t = (newPosY - this.Node.oldPosY) + (double.IsNaN(top) ? 0.0 : top);
            // Advancing the origin makes each step relative to the previous event. Without it,
            // every event would add the whole distance since the press again, and the node would
            // speed away from the pointer.
            this.Node.oldPosX = newPosX;
            this.Node.oldPosY = newPosY;
            System.Windows.Controls.Canvas.SetLeft(this.Node, l);
            System.Windows.Controls.Canvas.SetTop(this.Node, t);
            // Handled keeps the move from bubbling to elements behind the node.
            e.Handled = true;
            return null;
          }
        }
        /// <summary>
        /// Loaded action for a node: finds its named parts and wires the close button, the
        /// new-xform button, the xform selection, name editing and the drag thumb, and finally
        /// stores ChildrenBox as the node's ChildBox.
        /// </summary>
        [System.Serializable]
        internal class NodePanelInitializer : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.NodePanel Node;
          internal NodePanelInitializer(Flam4GUI.NodePanel node)
          {
            this.Node = node;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventArgs e)
          {
            // Names are resolved in the node's own name scope; a missing or wrongly typed element
            // makes the cast or the following subscription throw, which stops the remaining wiring
            // too.
            System.Windows.Controls.Button closeButton = (System.Windows.Controls.Button)this.Node.FindName("CloseButton");
            // Close is wired first, so NodePanelRemover can run before the rest of the node's
            // parts are set up if a later lookup throws.
            Microsoft.FSharp.Control.CommonExtensions.AddToObservable<System.Windows.RoutedEventArgs>(Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.RoutedEventHandler, System.Windows.RoutedEventArgs>(new WindowBindings.CloseButtonClickSubscriber(closeButton), new WindowBindings.CloseButtonClickUnsubscriber(closeButton), new WindowBindings.CloseButtonClickHandlerFactory()), new WindowBindings.NodePanelRemover(this.Node));
            // Kept as object because it is only compared with the combo box's selection in
            // XformSelectionChangedHandler.
            object newXformButtonContainer = this.Node.FindName("NewXformButtonContainer");
            System.Windows.Controls.ComboBox xformBox = (System.Windows.Controls.ComboBox)this.Node.FindName("XformComboBox");
            System.Windows.Controls.Button newXformButton = (System.Windows.Controls.Button)this.Node.FindName("NewXformButton");
            System.Windows.Controls.DockPanel selector = (System.Windows.Controls.DockPanel)this.Node.FindName("XformSelector");
            System.Windows.Controls.ComboBoxItem noneContainer = (System.Windows.Controls.ComboBoxItem)this.Node.FindName("NoneContainer");
            // NewXformAdder gets the combo box so it can select the xform it creates.
            Microsoft.FSharp.Control.CommonExtensions.AddToObservable<System.Windows.RoutedEventArgs>(Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.RoutedEventHandler, System.Windows.RoutedEventArgs>(new WindowBindings.NewXformButtonClickSubscriber(newXformButton), new WindowBindings.NewXformButtonClickUnsubscriber(newXformButton), new WindowBindings.NewXformButtonHandlerFactory()), new WindowBindings.NewXformAdder(xformBox));
            // The selection action gets the button row, the selector panel and NoneContainer so it
            // can tell those rows apart from xforms and keep the selector panel in step.
            Microsoft.FSharp.Control.CommonExtensions.AddToObservable<System.Windows.Controls.SelectionChangedEventArgs>(Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.Controls.SelectionChangedEventHandler, System.Windows.Controls.SelectionChangedEventArgs>(new WindowBindings.XformSelectionSubscriber(xformBox), new WindowBindings.XformSelectionUnsubscriber(xformBox), new WindowBindings.SelectionChangedHandlerFactory()), new WindowBindings.XformSelectionChangedHandler(newXformButtonContainer, xformBox, selector, noneContainer));
            System.ComponentModel.DependencyPropertyDescriptor dpd = System.ComponentModel.DependencyPropertyDescriptor.FromProperty(System.Windows.Controls.ComboBox.TextProperty, typeof(System.Windows.Controls.ComboBox));
            // ComboBox exposes no text-changed event. The descriptor hooks value changes of the
            // Text dependency property instead, so typing in the box renames the selected xform.
            // The descriptor holds the box and handler strongly: NodePanelRemover detaches it.
            this.Node.XformNameChanged = new System.EventHandler(new WindowBindings.XformNameSync(xformBox).Invoke);
            // Attaching only after the handler is stored on the node matters, because
            // NodePanelRemover reads that same field to detach it.
            dpd.AddValueChanged(xformBox, this.Node.XformNameChanged);
            // All three drag handlers sit on this one rectangle, so the capture it takes on
            // button-down routes the move and release events back to it.
            System.Windows.Shapes.Rectangle dragger = (System.Windows.Shapes.Rectangle)this.Node.FindName("MoveThumb");
            // NodeDragStarter also gets the thumb, since that is the element it captures the mouse
            // to.
            Microsoft.FSharp.Control.CommonExtensions.AddToObservable<System.Windows.Input.MouseButtonEventArgs>(Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.Input.MouseButtonEventHandler, System.Windows.Input.MouseButtonEventArgs>(new WindowBindings.MoveThumbMouseDownSubscriber(dragger), new WindowBindings.MoveThumbMouseDownUnsubscriber(dragger), new WindowBindings.MouseButtonHandlerFactory()), new WindowBindings.NodeDragStarter(this.Node, dragger));
            Microsoft.FSharp.Control.CommonExtensions.AddToObservable<System.Windows.Input.MouseButtonEventArgs>(Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.Input.MouseButtonEventHandler, System.Windows.Input.MouseButtonEventArgs>(new WindowBindings.MoveThumbMouseUpSubscriber(dragger), new WindowBindings.MoveThumbMouseUpUnsubscriber(dragger), new WindowBindings.MouseButtonUpHandlerFactory()), new WindowBindings.NodeDropHandler(this.Node));
            Microsoft.FSharp.Control.CommonExtensions.AddToObservable<System.Windows.Input.MouseEventArgs>(Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.Input.MouseEventHandler, System.Windows.Input.MouseEventArgs>(new WindowBindings.MoveThumbMouseMoveSubscriber(dragger), new WindowBindings.MoveThumbMouseMoveUnsubscriber(dragger), new WindowBindings.MouseMoveHandlerFactory()), new WindowBindings.NodeDragMoveHandler(this.Node));
            // ChildBox is assigned last, so it stays unset until this Loaded action has run
            // through; NodeDropHandler reads it from the node under the pointer when dropping into
            // a child box.
            this.Node.ChildBox = (System.Windows.Controls.Canvas)this.Node.FindName("ChildrenBox");
            return null;
          }
        }
        /// <summary>
        /// Add function for an XformPanel's Loaded event.
        /// </summary>
        [System.Serializable]
        internal class XformPanelLoadedSubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.XformPanel Panel;
          internal XformPanelLoadedSubscriber(Flam4GUI.XformPanel panel)
          {
            this.Panel = panel;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.Panel.Loaded += eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Remove function for an XformPanel's Loaded event, matching the delegate instance the
        /// paired subscriber attached.
        /// </summary>
        [System.Serializable]
        internal class XformPanelLoadedUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.XformPanel Panel;
          internal XformPanelLoadedUnsubscriber(Flam4GUI.XformPanel panel)
          {
            this.Panel = panel;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.Panel.Loaded -= eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Forwarder for an XformPanel's Loaded event; its Invoke has the RoutedEventHandler
        /// signature.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet= System.Runtime.InteropServices.CharSet.Auto), System.Runtime.CompilerServices.SpecialName, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure), System.Serializable]
        internal sealed class XformPanelEventForwarder
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
          public XformPanelEventForwarder(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            this.callback = callback;
            return;
          }
          internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
          {
            Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
            return;
          }
        }
        /// <summary>
        /// Builds the Loaded delegate for an XformPanel, one fresh forwarder per subscription.
        /// </summary>
        [System.Serializable]
        internal class XformPanelEventHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.RoutedEventHandler>
        {
          internal XformPanelEventHandlerFactory()
          {
            return;
          }
          public override System.Windows.RoutedEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            return new System.Windows.RoutedEventHandler(new WindowBindings.XformPanelEventForwarder(callback).Invoke);
          }
        }
        /// <summary>
        /// Add function for the Click event of the XformPanel's ManageVars button.
        /// </summary>
        internal class ManageVarsClickSubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.Button manageVarsButton;
          internal ManageVarsClickSubscriber(System.Windows.Controls.Button manageVarsButton)
          {
            this.manageVarsButton = manageVarsButton;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.manageVarsButton.Click += eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Remove function for ManageVars' Click event, matching the delegate instance the paired
        /// subscriber attached.
        /// </summary>
        internal class ManageVarsClickUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.Button manageVarsButton;
          internal ManageVarsClickUnsubscriber(System.Windows.Controls.Button manageVarsButton)
          {
            this.manageVarsButton = manageVarsButton;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.manageVarsButton.Click -= eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Forwarder for ManageVars clicks; its Invoke has the RoutedEventHandler signature.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet= System.Runtime.InteropServices.CharSet.Auto), System.Runtime.CompilerServices.SpecialName, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure), System.Serializable]
        internal sealed class ManageVarsClickForwarder
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
          public ManageVarsClickForwarder(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            this.callback = callback;
            return;
          }
          internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
          {
            Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
            return;
          }
        }
        /// <summary>
        /// Builds the Click delegate for ManageVars around the callback CreateEvent supplies.
        /// </summary>
        [System.Serializable]
        internal class ManageVarsHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.RoutedEventHandler>
        {
          internal ManageVarsHandlerFactory()
          {
            return;
          }
          public override System.Windows.RoutedEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            return new System.Windows.RoutedEventHandler(new WindowBindings.ManageVarsClickForwarder(callback).Invoke);
          }
        }
        /// <summary>
        /// Click action for ManageVars: adds a new VarManager to the panel's SnapIn dock panel.
        /// Each click adds another manager; VarManagerCloseHandler removes one when its parent is a
        /// Panel.
        /// </summary>
        internal class SnapInVarManagerAdder : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.DockPanel snapInPanel;
          internal SnapInVarManagerAdder(System.Windows.Controls.DockPanel snapInPanel)
          {
            this.snapInPanel = snapInPanel;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventArgs e)
          {
            // A DockPanel docks an added child by its Dock value, and the last child fills the
            // remaining space by default, so the newest manager takes the space left over.
            this.snapInPanel.Children.Add(Flam4GUI.VarManager.Create());
            return null;
          }
        }
        /// <summary>
        /// Add function for the Click event of the XformPanel's AddButton.
        /// </summary>
        internal class AddButtonClickSubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.Button addButton;
          internal AddButtonClickSubscriber(System.Windows.Controls.Button addButton)
          {
            this.addButton = addButton;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.addButton.Click += eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Remove function for AddButton's Click event, matching the delegate instance the paired
        /// subscriber attached.
        /// </summary>
        internal class AddButtonClickUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.Button addButton;
          internal AddButtonClickUnsubscriber(System.Windows.Controls.Button addButton)
          {
            this.addButton = addButton;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.addButton.Click -= eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Forwarder for AddButton clicks; its Invoke has the RoutedEventHandler signature.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet= System.Runtime.InteropServices.CharSet.Auto), System.Runtime.CompilerServices.SpecialName, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure), System.Serializable]
        internal sealed class AddButtonClickForwarder
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
          public AddButtonClickForwarder(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            this.callback = callback;
            return;
          }
          internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
          {
            Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
            return;
          }
        }
        /// <summary>
        /// Builds the Click delegate for AddButton, one fresh forwarder per subscription.
        /// </summary>
        [System.Serializable]
        internal class AddButtonHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.RoutedEventHandler>
        {
          internal AddButtonHandlerFactory()
          {
            return;
          }
          public override System.Windows.RoutedEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            return new System.Windows.RoutedEventHandler(new WindowBindings.AddButtonClickForwarder(callback).Invoke);
          }
        }
        /// <summary>
        /// Add-button action: makes a Variation from the definition selected in the VarLibrary list
        /// and appends it to the XformVars list.
        /// </summary>
        internal class VariationAdder : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.ListBox varLibraryPanel;
          public System.Windows.Controls.ListBox xformVarsPanel;
          internal VariationAdder(System.Windows.Controls.ListBox varLibraryPanel, System.Windows.Controls.ListBox xformVarsPanel)
          {
            this.varLibraryPanel = varLibraryPanel;
            this.xformVarsPanel = xformVarsPanel;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventArgs e)
          {
            // With nothing selected, SelectedItem is null and the cast passes that null on to
            // Variation.Create; a selected item of another type fails the cast with
            // InvalidCastException.
            Flam4GUI.Variation variation = Flam4GUI.Variation.Create((Flam4GUI.VariationDef)this.varLibraryPanel.SelectedItem);
            // Items.Add works only while the list has no ItemsSource; with one set, WPF throws
            // InvalidOperationException. Adding the same definition twice gives two separate
            // Variation objects.
            this.xformVarsPanel.Items.Add(variation);
            return null;
          }
        }
        /// <summary>
        /// Add function for the Click event of the XformPanel's RemoveButton.
        /// </summary>
        internal class RemoveButtonClickSubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.Button removeButton;
          internal RemoveButtonClickSubscriber(System.Windows.Controls.Button removeButton)
          {
            this.removeButton = removeButton;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.removeButton.Click += eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Remove function for RemoveButton's Click event, matching the delegate instance the
        /// paired subscriber attached.
        /// </summary>
        internal class RemoveButtonClickUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.Button removeButton;
          internal RemoveButtonClickUnsubscriber(System.Windows.Controls.Button removeButton)
          {
            this.removeButton = removeButton;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.removeButton.Click -= eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Forwarder for RemoveButton clicks; its Invoke has the RoutedEventHandler signature.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet= System.Runtime.InteropServices.CharSet.Auto), System.Runtime.CompilerServices.SpecialName, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure), System.Serializable]
        internal sealed class RemoveButtonClickForwarder
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
          public RemoveButtonClickForwarder(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            this.callback = callback;
            return;
          }
          internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
          {
            Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
            return;
          }
        }
        /// <summary>
        /// Builds the Click delegate for RemoveButton around the callback CreateEvent supplies.
        /// </summary>
        [System.Serializable]
        internal class RemoveButtonHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.RoutedEventHandler>
        {
          internal RemoveButtonHandlerFactory()
          {
            return;
          }
          public override System.Windows.RoutedEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            return new System.Windows.RoutedEventHandler(new WindowBindings.RemoveButtonClickForwarder(callback).Invoke);
          }
        }
        /// <summary>
        /// Remove-button action: deletes the currently selected variation from the XformVars list.
        /// </summary>
        internal class XformVarRemover : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.ListBox xformVarsPanel;
          internal XformVarRemover(System.Windows.Controls.ListBox xformVarsPanel)
          {
            this.xformVarsPanel = xformVarsPanel;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventArgs e)
          {
            // With several items selected, SelectedItem is the first of them, so one click removes
            // one item.
            object removed = this.xformVarsPanel.SelectedItem;
            this.xformVarsPanel.Items.Remove(removed);
            return null;
          }
        }
        /// <summary>
        /// Loaded action for an XformPanel: wires ManageVars to add a variation manager to SnapIn,
        /// AddButton to create a variation from the VarLibrary selection, and RemoveButton to
        /// delete the selected entry in XformVars.
        /// </summary>
        [System.Serializable]
        internal class XformPanelInitializer : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.XformPanel Panel;
          internal XformPanelInitializer(Flam4GUI.XformPanel panel)
          {
            this.Panel = panel;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventArgs e)
          {
            System.Windows.Controls.Button manageVarsButton = (System.Windows.Controls.Button)this.Panel.FindName("ManageVars");
            System.Windows.Controls.DockPanel snapInPanel = (System.Windows.Controls.DockPanel)this.Panel.FindName("SnapIn");
            // The snap-in panel is captured here, so every later ManageVars click adds to this
            // same DockPanel.
            Microsoft.FSharp.Control.CommonExtensions.AddToObservable<System.Windows.RoutedEventArgs>(Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.RoutedEventHandler, System.Windows.RoutedEventArgs>(new WindowBindings.ManageVarsClickSubscriber(manageVarsButton), new WindowBindings.ManageVarsClickUnsubscriber(manageVarsButton), new WindowBindings.ManageVarsHandlerFactory()), new WindowBindings.SnapInVarManagerAdder(snapInPanel));
            System.Windows.Controls.Button addButton = (System.Windows.Controls.Button)this.Panel.FindName("AddButton");
            System.Windows.Controls.Button removeButton = (System.Windows.Controls.Button)this.Panel.FindName("RemoveButton");
            // Both lists are looked up once and shared: VariationAdder reads from VarLibrary and
            // writes to XformVars, while XformVarRemover works on XformVars only.
            System.Windows.Controls.ListBox varLibraryPanel = (System.Windows.Controls.ListBox)this.Panel.FindName("VarLibrary");
            System.Windows.Controls.ListBox xformVarsPanel = (System.Windows.Controls.ListBox)this.Panel.FindName("XformVars");
            Microsoft.FSharp.Control.CommonExtensions.AddToObservable<System.Windows.RoutedEventArgs>(Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.RoutedEventHandler, System.Windows.RoutedEventArgs>(new WindowBindings.AddButtonClickSubscriber(addButton), new WindowBindings.AddButtonClickUnsubscriber(addButton), new WindowBindings.AddButtonHandlerFactory()), new WindowBindings.VariationAdder(varLibraryPanel, xformVarsPanel));
            Microsoft.FSharp.Control.CommonExtensions.AddToObservable<System.Windows.RoutedEventArgs>(Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.RoutedEventHandler, System.Windows.RoutedEventArgs>(new WindowBindings.RemoveButtonClickSubscriber(removeButton), new WindowBindings.RemoveButtonClickUnsubscriber(removeButton), new WindowBindings.RemoveButtonHandlerFactory()), new WindowBindings.XformVarRemover(xformVarsPanel));
            return null;
          }
        }
        /// <summary>
        /// Add function for a VarManager's Loaded event.
        /// </summary>
        [System.Serializable]
        internal class VarManagerLoadedSubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.VarManager Manager;
          internal VarManagerLoadedSubscriber(Flam4GUI.VarManager manager)
          {
            this.Manager = manager;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.Manager.Loaded += eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Remove function for a VarManager's Loaded event, matching the delegate instance the
        /// paired subscriber attached.
        /// </summary>
        [System.Serializable]
        internal class VarManagerLoadedUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.VarManager Manager;
          internal VarManagerLoadedUnsubscriber(Flam4GUI.VarManager manager)
          {
            this.Manager = manager;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.Manager.Loaded -= eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Forwarder for a VarManager's Loaded event; its Invoke has the RoutedEventHandler
        /// signature.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet= System.Runtime.InteropServices.CharSet.Auto), System.Runtime.CompilerServices.SpecialName, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure), System.Serializable]
        internal sealed class VarManagerEventForwarder
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
          public VarManagerEventForwarder(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            this.callback = callback;
            return;
          }
          internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
          {
            Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
            return;
          }
        }
        /// <summary>
        /// Builds the Loaded delegate for a VarManager, one fresh forwarder per subscription.
        /// </summary>
        [System.Serializable]
        internal class VarManagerEventHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.RoutedEventHandler>
        {
          internal VarManagerEventHandlerFactory()
          {
            return;
          }
          public override System.Windows.RoutedEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            return new System.Windows.RoutedEventHandler(new WindowBindings.VarManagerEventForwarder(callback).Invoke);
          }
        }
        /// <summary>
        /// Add function for the Click event of a VarManager's ImportButton.
        /// </summary>
        internal class ImportButtonClickSubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.Button importButton;
          internal ImportButtonClickSubscriber(System.Windows.Controls.Button importButton)
          {
            this.importButton = importButton;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.importButton.Click += eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Remove function for ImportButton's Click event, matching the delegate instance the
        /// paired subscriber attached.
        /// </summary>
        internal class ImportButtonClickUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.Button importButton;
          internal ImportButtonClickUnsubscriber(System.Windows.Controls.Button importButton)
          {
            this.importButton = importButton;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.importButton.Click -= eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Forwarder for ImportButton clicks; its Invoke has the RoutedEventHandler signature.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet= System.Runtime.InteropServices.CharSet.Auto), System.Runtime.CompilerServices.SpecialName, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure), System.Serializable]
        internal sealed class ImportButtonForwarder
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
          public ImportButtonForwarder(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            this.callback = callback;
            return;
          }
          internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
          {
            Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
            return;
          }
        }
        /// <summary>
        /// Builds the Click delegate for ImportButton around the callback CreateEvent supplies.
        /// </summary>
        [System.Serializable]
        internal class ImportButtonHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.RoutedEventHandler>
        {
          internal ImportButtonHandlerFactory()
          {
            return;
          }
          public override System.Windows.RoutedEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            return new System.Windows.RoutedEventHandler(new WindowBindings.ImportButtonForwarder(callback).Invoke);
          }
        }
        /// <summary>
        /// Per-element action for ListModule.Iterate: appends one parameter name to the Params
        /// collection of the definition being built.
        /// </summary>
        [System.Serializable]
        internal class VariationParamAdder : Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.VariationDef newVar;
          internal VariationParamAdder(Flam4GUI.VariationDef newVar)
          {
            this.newVar = newVar;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(string param)
          {
            // Adds to whatever collection Params holds at call time, so VariationDefImporter must
            // set Params before iterating.
            this.newVar.get_Params().Add(param);
            return null;
          }
        }
        /// <summary>
        /// Converts one loaded FlameData.VariationDef into a Flam4GUI.VariationDef and appends it
        /// to the shared VarLibrary.
        /// </summary>
        [System.Serializable]
        internal class VariationDefImporter : Microsoft.FSharp.Core.FSharpFunc<FlameData.VariationDef, Microsoft.FSharp.Core.Unit>
        {
          internal VariationDefImporter()
          {
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(FlameData.VariationDef v)
          {
            Flam4GUI.VariationDef newVar = new Flam4GUI.VariationDef();
            newVar.set_Name(v.name);
            // A new empty collection is created for each definition, so imported definitions never
            // share a parameter list.
            newVar.set_Params(new ObservableCollection<string>());
            // Iterates v.parameters in list order, so the parameter order from the file is kept;
            // an empty list leaves Params empty.
            Microsoft.FSharp.Collections.ListModule.Iterate<string>(new WindowBindings.VariationParamAdder(newVar), v.parameters);
            newVar.set_Code(v.code);
            // The library is shared through Flam4GUI.Global. Nothing here compares names, so
            // importing the same file twice adds each definition a second time.
            Flam4GUI.Global.Library.VarLibrary.Add(newVar);
            return null;
          }
        }
        /// <summary>
        /// Import-button action: asks for a file, reads variation definitions from it with
        /// LoadFlam4.OpenLibrary and passes each one to VariationDefImporter.
        /// </summary>
        [System.Serializable]
        internal class ImportFileOpener : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>
        {
          internal ImportFileOpener()
          {
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventArgs e)
          {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            // DefaultExt is added when the user types a file name without an extension.
            dlg.DefaultExt = ".code";
            // Three filter entries, each a label and pattern pair separated by a bar; whichever
            // type is chosen, the file goes through the same OpenLibrary call.
            dlg.Filter = "Code library (.code)|*.code|Import from flame (.flam4)|*.flam4|XML file (.xml)|*.xml";
            // ShowDialog returns false or null when the dialog is cancelled or closed; only an
            // explicit true goes on to read the file.
            bool? result = dlg.ShowDialog();
            if (result.HasValue && result.Value)
            {
              // One importer instance serves every definition in the file, since it holds no state
              // of its own.
              WindowBindings.VariationDefImporter importer = new WindowBindings.VariationDefImporter();
              // The using block closes the stream even when parsing or an import throws.
              // OpenLibrary runs before Iterate and returns an F# list, which is fully built, so
              // the whole file is parsed before the first definition reaches the library.
              using (System.IO.FileStream s = File.Open(dlg.FileName, FileMode.Open, FileAccess.Read))
              {
                Microsoft.FSharp.Collections.ListModule.Iterate<FlameData.VariationDef>(importer, LoadFlam4.OpenLibrary(s));
              }
              return null;
            }
            return null;
          }
        }
        /// <summary>
        /// Add function for the Click event of a VarManager's CloseButton.
        /// </summary>
        internal class VarCloseButtonClickSubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.Button closeButton;
          internal VarCloseButtonClickSubscriber(System.Windows.Controls.Button closeButton)
          {
            this.closeButton = closeButton;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.closeButton.Click += eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Remove function for the VarManager close button's Click event, matching the delegate
        /// instance the paired subscriber attached.
        /// </summary>
        internal class VarCloseButtonClickUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public System.Windows.Controls.Button closeButton;
          internal VarCloseButtonClickUnsubscriber(System.Windows.Controls.Button closeButton)
          {
            this.closeButton = closeButton;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.closeButton.Click -= eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Forwarder for the VarManager close button; its Invoke has the RoutedEventHandler
        /// signature.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet= System.Runtime.InteropServices.CharSet.Auto), System.Runtime.CompilerServices.SpecialName, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure), System.Serializable]
        internal sealed class VarCloseButtonForwarder
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
          public VarCloseButtonForwarder(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            this.callback = callback;
            return;
          }
          internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
          {
            Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
            return;
          }
        }
        /// <summary>
        /// Builds the Click delegate for the VarManager close button, one fresh forwarder per
        /// subscription.
        /// </summary>
        [System.Serializable]
        internal class VarCloseButtonHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.RoutedEventHandler>
        {
          internal VarCloseButtonHandlerFactory()
          {
            return;
          }
          public override System.Windows.RoutedEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            return new System.Windows.RoutedEventHandler(new WindowBindings.VarCloseButtonForwarder(callback).Invoke);
          }
        }
        /// <summary>
        /// Close action for a VarManager: closes the window that hosts it directly, or removes it
        /// from its parent panel, such as SnapIn; any other parent, including none, ends in an
        /// exception.
        /// </summary>
        [System.Serializable]
        internal class VarManagerCloseHandler : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.VarManager Manager;
          internal VarManagerCloseHandler(Flam4GUI.VarManager manager)
          {
            this.Manager = manager;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventArgs e)
          {
            // Parent is the logical parent, and it is null once the manager has been removed,
            // which falls through to the throw.
            DependencyObject parent = this.Manager.Parent;
            // A window parent means the manager is that window's content, so closing the window
            // removes it as well.
            if (parent is System.Windows.Window)
            {
              ((System.Windows.Window)parent).Close();
              return null;
            }
            if (parent is System.Windows.Controls.Panel)
            {
              ((System.Windows.Controls.Panel)parent).Children.Remove(this.Manager);
              return null;
            }
            // The plain Exception propagates out of the click handler, since nothing in this file
            // catches it.
            throw new System.Exception("VarManager caught with unknown parentage!");
          }
        }
        /// <summary>
        /// Loaded action for a VarManager: wires its ImportButton to ImportFileOpener and its
        /// CloseButton to VarManagerCloseHandler.
        /// </summary>
        [System.Serializable]
        internal class VarManagerInitializer : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.VarManager Manager;
          internal VarManagerInitializer(Flam4GUI.VarManager manager)
          {
            this.Manager = manager;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventArgs e)
          {
            System.Windows.Controls.Button importButton = (System.Windows.Controls.Button)this.Manager.FindName("ImportButton");
            // ImportFileOpener takes no arguments, because it writes to the shared VarLibrary and
            // needs nothing from this manager.
            Microsoft.FSharp.Control.CommonExtensions.AddToObservable<System.Windows.RoutedEventArgs>(Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.RoutedEventHandler, System.Windows.RoutedEventArgs>(new WindowBindings.ImportButtonClickSubscriber(importButton), new WindowBindings.ImportButtonClickUnsubscriber(importButton), new WindowBindings.ImportButtonHandlerFactory()), new WindowBindings.ImportFileOpener());
            System.Windows.Controls.Button closeButton = (System.Windows.Controls.Button)this.Manager.FindName("CloseButton");
            // The close handler gets this manager so it can find the manager's parent when the
            // button is clicked.
            Microsoft.FSharp.Control.CommonExtensions.AddToObservable<System.Windows.RoutedEventArgs>(Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.RoutedEventHandler, System.Windows.RoutedEventArgs>(new WindowBindings.VarCloseButtonClickSubscriber(closeButton), new WindowBindings.VarCloseButtonClickUnsubscriber(closeButton), new WindowBindings.VarCloseButtonHandlerFactory()), new WindowBindings.VarManagerCloseHandler(this.Manager));
            return null;
          }
        }
        /// <summary>
        /// Walks up from the visual hit to the nearest node panel. If the pointer is over that
        /// node's child box, the node goes into the result cell and the hit test stops; otherwise
        /// it goes on to the next visual.
        /// </summary>
        internal static System.Windows.Media.HitTestResultBehavior CollectChildBoxHit(Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Core.FSharpOption<System.Windows.UIElement>> result, System.Windows.Media.HitTestResult hit)
        {
          // VisualHit can be a small part deep inside a node, such as a border or a text element,
          // which is why the walk climbs to the nearest NodePanel.
          System.Windows.DependencyObject visual = hit.VisualHit;
          // VisualTreeHelper.GetParent returns null at the root of the tree, which ends the walk
          // with no node found.
          while (visual != null && !(visual is Flam4GUI.NodePanel))
          {
            visual = System.Windows.Media.VisualTreeHelper.GetParent(visual);
          }
          // The first NodePanel found is the innermost one containing the hit. If its
          // ChildBoxHitTest is false, outer nodes are not checked for this visual; the hit test
          // moves on to the next visual instead.
          if (visual != null && ((Flam4GUI.NodePanel)visual).ChildBoxHitTest())
          {
            // The node is stored as Some in the shared reference cell, where the code that started
            // the hit test can read it afterwards.
            result.contents = Microsoft.FSharp.Core.FSharpOption<System.Windows.UIElement>.Some((Flam4GUI.NodePanel)visual);
            // Stop ends the hit test at the first match, so the cell ends up holding at most one
            // node.
            return System.Windows.Media.HitTestResultBehavior.Stop;
          }
          // Continue lets the hit test go on to the next visual below this one in z-order.
          return System.Windows.Media.HitTestResultBehavior.Continue;
        }
        /// <summary>
        /// Adapter that holds the shared result cell and has a HitTestResultCallback-shaped Invoke,
        /// so a hit-test callback delegate can be bound to it.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet= System.Runtime.InteropServices.CharSet.Auto), System.Runtime.CompilerServices.SpecialName, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure), System.Serializable]
        internal sealed class HitTestCollector
        {
          /// <summary>
          /// CollectChildBoxHit writes Some node into this cell on a match and leaves it as it was
          /// otherwise, so whoever creates the collector sets its starting value.
          /// </summary>
          public Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Core.FSharpOption<System.Windows.UIElement>> result;
          public HitTestCollector(Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Core.FSharpOption<System.Windows.UIElement>> result)
          {
            this.result = result;
            return;
          }
          internal System.Windows.Media.HitTestResultBehavior Invoke(System.Windows.Media.HitTestResult result)
          {
            // The decision whether to continue or stop the hit test is left to CollectChildBoxHit,
            // which also receives the shared result cell.
            return WindowBindings.CollectChildBoxHit(this.result, result);
          }
        }
        /// <summary>
        /// Add function for a ResizingCanvas's Loaded event.
        /// </summary>
        [System.Serializable]
        internal class ResizingCanvasLoadedSubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.ResizingCanvas Canvas;
          internal ResizingCanvasLoadedSubscriber(Flam4GUI.ResizingCanvas canvas)
          {
            this.Canvas = canvas;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.Canvas.Loaded += eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Remove function for a ResizingCanvas's Loaded event, matching the delegate instance the
        /// paired subscriber attached.
        /// </summary>
        [System.Serializable]
        internal class ResizingCanvasLoadedUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.ResizingCanvas Canvas;
          internal ResizingCanvasLoadedUnsubscriber(Flam4GUI.ResizingCanvas canvas)
          {
            this.Canvas = canvas;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
          {
            this.Canvas.Loaded -= eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Forwarder for a ResizingCanvas's Loaded event; its Invoke has the RoutedEventHandler
        /// signature.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet= System.Runtime.InteropServices.CharSet.Auto), System.Runtime.CompilerServices.SpecialName, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure), System.Serializable]
        internal sealed class ResizingCanvasEventForwarder
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
          public ResizingCanvasEventForwarder(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            this.callback = callback;
            return;
          }
          internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
          {
            Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
            return;
          }
        }
        /// <summary>
        /// Builds the Loaded delegate for a ResizingCanvas, one fresh forwarder per subscription.
        /// </summary>
        [System.Serializable]
        internal class ResizingCanvasEventHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.RoutedEventHandler>
        {
          internal ResizingCanvasEventHandlerFactory()
          {
            return;
          }
          public override System.Windows.RoutedEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            return new System.Windows.RoutedEventHandler(new WindowBindings.ResizingCanvasEventForwarder(callback).Invoke);
          }
        }
        /// <summary>
        /// Add function for MouseWheel on a ResizingCanvas.
        /// </summary>
        [System.Serializable]
        internal class MouseWheelSubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseWheelEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.ResizingCanvas Canvas;
          internal MouseWheelSubscriber(Flam4GUI.ResizingCanvas canvas)
          {
            this.Canvas = canvas;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Input.MouseWheelEventHandler eventDelegate)
          {
            this.Canvas.MouseWheel += eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Remove function for the canvas's MouseWheel event, matching the delegate instance the
        /// paired subscriber attached.
        /// </summary>
        [System.Serializable]
        internal class MouseWheelUnsubscriber : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseWheelEventHandler, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.ResizingCanvas Canvas;
          internal MouseWheelUnsubscriber(Flam4GUI.ResizingCanvas canvas)
          {
            this.Canvas = canvas;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Input.MouseWheelEventHandler eventDelegate)
          {
            this.Canvas.MouseWheel -= eventDelegate;
            return null;
          }
        }
        /// <summary>
        /// Forwarder for wheel events; MouseWheel uses MouseWheelEventHandler, so the callback
        /// receives MouseWheelEventArgs with the Delta value.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet= System.Runtime.InteropServices.CharSet.Auto), System.Runtime.CompilerServices.SpecialName, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure), System.Serializable]
        internal sealed class MouseWheelForwarder
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseWheelEventArgs, Microsoft.FSharp.Core.Unit>> callback;
          public MouseWheelForwarder(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseWheelEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            this.callback = callback;
            return;
          }
          internal void Invoke(object sender, System.Windows.Input.MouseWheelEventArgs e)
          {
            Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.Input.MouseWheelEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
            return;
          }
        }
        /// <summary>
        /// Builds the MouseWheelEventHandler for the canvas, one fresh forwarder per subscription.
        /// </summary>
        [System.Serializable]
        internal class MouseWheelHandlerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseWheelEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.Input.MouseWheelEventHandler>
        {
          internal MouseWheelHandlerFactory()
          {
            return;
          }
          public override System.Windows.Input.MouseWheelEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseWheelEventArgs, Microsoft.FSharp.Core.Unit>> callback)
          {
            return new System.Windows.Input.MouseWheelEventHandler(new WindowBindings.MouseWheelForwarder(callback).Invoke);
          }
        }
        /// <summary>
        /// Mouse-wheel action: zooms the canvas about the pointer by composing a scale into its
        /// LayoutTransform.
        /// </summary>
        [System.Serializable]
        internal class ZoomHandler : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseWheelEventArgs, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.ResizingCanvas Canvas;
          internal ZoomHandler(Flam4GUI.ResizingCanvas canvas)
          {
            this.Canvas = canvas;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Input.MouseWheelEventArgs e)
          {
            // The pointer position in the canvas's own coordinates is the fixed point of the
            // scale.
            Point pt = e.GetPosition(this.Canvas);
            // Value gives the current transform as a Matrix; Matrix is a struct, so ScaleAt
            // changes this local copy, and the new MatrixTransform below installs it.
            Matrix mat = this.Canvas.LayoutTransform.Value;
            // One wheel notch gives a Delta of 120, the MouseWheelDeltaForOneLine value, so the
            // factor is 1.1 per notch: one notch up gives 1.1, one down about 0.909, two up 1.21.
            // A zero Delta gives 1, and the factor stays positive for any Delta, so the canvas
            // never flips.
            double scale = Math.Pow(1.1, (double)e.Delta / System.Windows.Input.Mouse.MouseWheelDeltaForOneLine);
            // ScaleAt appends the scale about the given point, so each zoom compounds with all the
            // earlier ones kept in the matrix.
            mat.ScaleAt(scale, scale, pt.X, pt.Y);
            // A LayoutTransform, unlike a RenderTransform, takes part in layout, so the canvas's
            // parent sees the scaled size.
            this.Canvas.LayoutTransform = new System.Windows.Media.MatrixTransform(mat);
            // Handled keeps the wheel event from bubbling on to ancestor elements.
            e.Handled = true;
            return null;
          }
        }
        /// <summary>
        /// Loaded action for a ResizingCanvas: subscribes ZoomHandler to the canvas's MouseWheel,
        /// so zooming works only after the canvas has loaded.
        /// </summary>
        [System.Serializable]
        internal class ResizingCanvasInitializer : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>
        {
          public Flam4GUI.ResizingCanvas Canvas;
          internal ResizingCanvasInitializer(Flam4GUI.ResizingCanvas canvas)
          {
            this.Canvas = canvas;
            return;
          }
          public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventArgs e)
          {
            // The same canvas is given to the add, remove and action objects, so the handler
            // always zooms the element that raised the wheel event.
            Microsoft.FSharp.Control.CommonExtensions.AddToObservable<System.Windows.Input.MouseWheelEventArgs>(Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.Input.MouseWheelEventHandler, System.Windows.Input.MouseWheelEventArgs>(new WindowBindings.MouseWheelSubscriber(this.Canvas), new WindowBindings.MouseWheelUnsubscriber(this.Canvas), new WindowBindings.MouseWheelHandlerFactory()), new WindowBindings.ZoomHandler(this.Canvas));
            return null;
          }
        }
    }
}
