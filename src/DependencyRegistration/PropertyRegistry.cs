/*
 * Sets up the program's global library object and registers WPF dependency properties for the
 * library, transform, link, affine, variation-definition, variation and parameter types, all
 * inside one static constructor. Each registration is followed by a write to that class's
 * init-stage counter, so a counter's value shows how far registration got for that class. The
 * constructor runs once, before the first use of a static member of PropertyRegistry.
 */
using Flam4GUI;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media.Media3D;

namespace DependencyRegistration
{
    internal static class PropertyRegistry
    {
        /// <summary>
        /// The attribute hides this field from the debugger's variable windows.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int RegistrationCount;

        /// <summary>
        /// Each property can be registered only once for a given owner type and name, because
        /// DependencyProperty.Register throws on a repeat, and a static constructor runs just once.
        /// Xform and VariationDef can both register "Name", and VariationDef and Variation can both
        /// register "Params", because their owner types differ.
        /// </summary>
        static PropertyRegistry()
        {
            Global._Library = new GlobalLibrary();
            Global.LibraryInitStage = 1;

            // No metadata is passed to any of these calls, so each default is the type's default:
            // null for the collections and strings, and 0.0 for the doubles.
            GlobalLibrary.XformLibraryProperty = DependencyProperty.Register("XformLibrary", typeof(ObservableCollection<Xform>), typeof(GlobalLibrary));
            GlobalLibrary.GlobalLibraryInitStage = 1;
            GlobalLibrary.VarLibraryProperty = DependencyProperty.Register("VarLibrary", typeof(ObservableCollection<VariationDef>), typeof(GlobalLibrary));
            GlobalLibrary.GlobalLibraryInitStage = 2;

            Xform.NameProperty = DependencyProperty.Register("Name", typeof(string), typeof(Xform));
            Xform.XformInitStage = 2;
            Xform.VarsProperty = DependencyProperty.Register("Vars", typeof(ObservableCollection<Variation>), typeof(Xform));
            Xform.XformInitStage = 3;

            NodeLink.WeightProperty = DependencyProperty.Register("Weight", typeof(double), typeof(NodeLink));
            NodeLink.NodeLinkInitStage = 1;
            NodeLink.ColorIndexProperty = DependencyProperty.Register("ColorIndex", typeof(double), typeof(NodeLink));
            NodeLink.NodeLinkInitStage = 2;
            NodeLink.ColorSpeedProperty = DependencyProperty.Register("ColorSpeed", typeof(double), typeof(NodeLink));
            NodeLink.NodeLinkInitStage = 3;

            Affine.MatrixProperty = DependencyProperty.Register("Matrix", typeof(Matrix3D), typeof(Affine));
            Affine.AffineInitStage = 13;

            VariationDef.NameProperty = DependencyProperty.Register("Name", typeof(string), typeof(VariationDef));
            VariationDef.VariationDefInitStage = 1;
            VariationDef.ParamsProperty = DependencyProperty.Register("Params", typeof(ObservableCollection<string>), typeof(VariationDef));
            VariationDef.VariationDefInitStage = 2;
            VariationDef.CodeProperty = DependencyProperty.Register("Code", typeof(string), typeof(VariationDef));
            VariationDef.VariationDefInitStage = 3;

            Variation.ParamsProperty = DependencyProperty.Register("Params", typeof(ObservableCollection<VariationParameter>), typeof(Variation));
            Variation.VariationInitStage = 2;

            VariationParameter.ParamNameProperty = DependencyProperty.Register("ParamName", typeof(string), typeof(VariationParameter));
            VariationParameter.VariationParameterInitStage = 1;
            VariationParameter.ParamValueProperty = DependencyProperty.Register("ParamValue", typeof(double), typeof(VariationParameter));
            VariationParameter.VariationParameterInitStage = 2;
        }
    }

}
