/*
 * Data model for the flame editor, built from WPF dependency objects so XAML can bind to it.
 * Global holds one GlobalLibrary, whose two observable collections list the known variation
 * definitions and the xforms. Global.Init must run before these collections are read, because they
 * are null until then. A VariationDef names a variation and lists its parameter names.
 * Variation.Create turns a definition into a Variation with one VariationParameter per name, and
 * an Xform holds such variations beside an Affine. Affine keeps twelve coefficients in plain
 * fields and rebuilds its Matrix property from all of them whenever any coefficient is set.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media.Media3D;

namespace Flam4GUI
{
    // The class that holds all static objects and methods
    public class Global
    {
        internal static int LibraryInitStage;

        /// <summary>
        /// Created when Global's static fields are initialized, so this GlobalLibrary, being a
        /// DependencyObject, belongs to the thread that first touches Global, and its properties
        /// must be read and set on that thread.
        /// </summary>
        internal static GlobalLibrary _Library = new GlobalLibrary();

        public static GlobalLibrary Library
        {
            get { return _Library; }
        }

        /// <summary>
        /// Replaces both collections with new, empty ones rather than clearing them, so a second
        /// call discards every entry. Because the properties are dependency properties, bindings on
        /// XformLibrary and VarLibrary are notified and pick up the new collections. MainWindow
        /// calls this while initializing.
        /// </summary>
        public static void Init()
        {
            _Library.VarLibrary = new ObservableCollection<VariationDef>();
            _Library.XformLibrary = new ObservableCollection<Xform>();
        }
    }

    // This class holds the collections of all the xforms and variations
    public class GlobalLibrary : DependencyObject
    {
        internal static int GlobalLibraryInitStage;

        /// <summary>
        /// Both properties are registered without metadata, so each starts as null until
        /// Global.Init assigns it.
        /// </summary>
        internal static DependencyProperty XformLibraryProperty = DependencyProperty.Register("XformLibrary", typeof(ObservableCollection<Xform>), typeof(GlobalLibrary));
        internal static DependencyProperty VarLibraryProperty = DependencyProperty.Register("VarLibrary", typeof(ObservableCollection<VariationDef>), typeof(GlobalLibrary));

        public ObservableCollection<Xform> XformLibrary
        {
            get { return (ObservableCollection<Xform>)GetValue(XformLibraryProperty); }
            set { SetValue(XformLibraryProperty, value); }
        }

        public ObservableCollection<VariationDef> VarLibrary
        {
            get { return (ObservableCollection<VariationDef>)GetValue(VarLibraryProperty); }
            set { SetValue(VarLibraryProperty, value); }
        }
    }

    // This class implements a somewhat specialized representation of a flam4 xform
    public class Xform : DependencyObject
    {
        internal static int XformInitStage;

        /// <summary>
        /// A plain field rather than a dependency property: replacing Transformation raises no
        /// change notification, though the Affine's own Matrix does when its coefficients change.
        /// </summary>
        internal Affine _Transformation = new Affine();
        internal static DependencyProperty NameProperty = DependencyProperty.Register("Name", typeof(string), typeof(Xform));
        /// <summary>
        /// No default collection is registered, so get_Vars returns null until set_Vars is called,
        /// and Create does not set it.
        /// </summary>
        internal static DependencyProperty VarsProperty = DependencyProperty.Register("Vars", typeof(ObservableCollection<Variation>), typeof(Xform));

        public string get_Name()
        {
            return (string)GetValue(NameProperty);
        }

        /// <summary>
        /// Takes object but the property is typed string, so SetValue throws ArgumentException for
        /// any non-null value that is not a string, such as an int.
        /// </summary>
        public void set_Name(object newName)
        {
            SetValue(NameProperty, newName);
        }

        public Affine Transformation
        {
            get { return _Transformation; }
            set { _Transformation = value; }
        }

        public ObservableCollection<Variation> get_Vars()
        {
            return (ObservableCollection<Variation>)GetValue(VarsProperty);
        }

        public void set_Vars(object x)
        {
            SetValue(VarsProperty, x);
        }

        /// <summary>
        /// Sets only the name, so the Transformation is the identity Affine from its field
        /// initializer and Vars stays null.
        /// </summary>
        public static Xform Create(object name)
        {
            Xform o = new Xform();
            o.set_Name(name);
            return o;
        }

        public override string ToString()
        {
            // Overrides the standard behavior of ToString() so that when a textblock is bound to the name,
            //   it will display the proper name.
            return get_Name();
        }
    }

    // This class is another specialized object, this one reflecting the structure of a link
    //   between two flam4 xforms.
    public class NodeLink : DependencyObject
    {
        internal static int NodeLinkInitStage;

        /// <summary>
        /// Each of the three values defaults to 0.0, the default of a double dependency property
        /// registered without metadata.
        /// </summary>
        internal static DependencyProperty WeightProperty = DependencyProperty.Register("Weight", typeof(double), typeof(NodeLink));
        internal static DependencyProperty ColorIndexProperty = DependencyProperty.Register("ColorIndex", typeof(double), typeof(NodeLink));
        internal static DependencyProperty ColorSpeedProperty = DependencyProperty.Register("ColorSpeed", typeof(double), typeof(NodeLink));

        public double get_Weight()
        {
            return (double)GetValue(WeightProperty);
        }

        /// <summary>
        /// The property is typed double, so passing a boxed int such as 1 makes SetValue throw
        /// ArgumentException, while 1.0 works; the same holds for the other two setters.
        /// </summary>
        public void set_Weight(object x)
        {
            SetValue(WeightProperty, x);
        }

        public double get_ColorIndex()
        {
            return (double)GetValue(ColorIndexProperty);
        }

        public void set_ColorIndex(object x)
        {
            SetValue(ColorIndexProperty, x);
        }

        public double get_ColorSpeed()
        {
            return (double)GetValue(ColorSpeedProperty);
        }

        public void set_ColorSpeed(object x)
        {
            SetValue(ColorSpeedProperty, x);
        }
    }

    // This class holds the affine coefficients and matrix
    public class Affine : DependencyObject
    {
        internal static int AffineInitStage;

        /// <summary>
        /// Registered without metadata, so Matrix holds the default Matrix3D until the first
        /// coefficient setter runs; it is not built from the field initializers at construction.
        /// </summary>
        internal static DependencyProperty MatrixProperty = DependencyProperty.Register("Matrix", typeof(Matrix3D), typeof(Affine));

        /// <summary>
        /// The defaults form the identity: _m11, _m22 and _m33 are 1 and the rest 0. Each field is
        /// named for its Matrix3D position, so _m21 goes to row two, column one.
        /// </summary>
        internal double _m11 = 1.0;
        internal double _m21 = 0.0;
        internal double _m31 = 0.0;
        internal double _offsetX = 0.0;
        internal double _m12 = 0.0;
        internal double _m22 = 1.0;
        internal double _m32 = 0.0;
        internal double _offsetY = 0.0;
        internal double _m13 = 0.0;
        internal double _m23 = 0.0;
        internal double _m33 = 1.0;
        internal double _offsetZ = 0.0;

        public double M11
        {
            get { return _m11; }
            set
            {
                _m11 = value;
                // Each setter rebuilds the whole matrix from all twelve fields, with the fourth
                // column fixed at 0, 0, 0, 1. For example, setting OffsetX to 2 on the identity
                // gives a last row of 2, 0, 0, 1, which under WPF's row-vector convention maps (x,
                // y, z) to (x + 2, y, z).
                Matrix = new Matrix3D(_m11, _m12, _m13, 0.0, _m21, _m22, _m23, 0.0, _m31, _m32, _m33, 0.0, _offsetX, _offsetY, _offsetZ, 1.0);
            }
        }
        public double M21
        {
            get { return _m21; }
            set
            {
                _m21 = value;
                Matrix = new Matrix3D(_m11, _m12, _m13, 0.0, _m21, _m22, _m23, 0.0, _m31, _m32, _m33, 0.0, _offsetX, _offsetY, _offsetZ, 1.0);
            }
        }
        public double M31
        {
            get { return _m31; }
            set
            {
                _m31 = value;
                Matrix = new Matrix3D(_m11, _m12, _m13, 0.0, _m21, _m22, _m23, 0.0, _m31, _m32, _m33, 0.0, _offsetX, _offsetY, _offsetZ, 1.0);
            }
        }
        public double OffsetX
        {
            get { return _offsetX; }
            set
            {
                _offsetX = value;
                Matrix = new Matrix3D(_m11, _m12, _m13, 0.0, _m21, _m22, _m23, 0.0, _m31, _m32, _m33, 0.0, _offsetX, _offsetY, _offsetZ, 1.0);
            }
        }
        public double M12
        {
            get { return _m12; }
            set
            {
                _m12 = value;
                Matrix = new Matrix3D(_m11, _m12, _m13, 0.0, _m21, _m22, _m23, 0.0, _m31, _m32, _m33, 0.0, _offsetX, _offsetY, _offsetZ, 1.0);
            }
        }
        public double M22
        {
            get { return _m22; }
            set
            {
                _m22 = value;
                Matrix = new Matrix3D(_m11, _m12, _m13, 0.0, _m21, _m22, _m23, 0.0, _m31, _m32, _m33, 0.0, _offsetX, _offsetY, _offsetZ, 1.0);
            }
        }
        public double M32
        {
            get { return _m32; }
            set
            {
                _m32 = value;
                Matrix = new Matrix3D(_m11, _m12, _m13, 0.0, _m21, _m22, _m23, 0.0, _m31, _m32, _m33, 0.0, _offsetX, _offsetY, _offsetZ, 1.0);
            }
        }
        public double OffsetY
        {
            get { return _offsetY; }
            set
            {
                _offsetY = value;
                Matrix = new Matrix3D(_m11, _m12, _m13, 0.0, _m21, _m22, _m23, 0.0, _m31, _m32, _m33, 0.0, _offsetX, _offsetY, _offsetZ, 1.0);
            }
        }
        public double M13
        {
            get { return _m13; }
            set
            {
                _m13 = value;
                Matrix = new Matrix3D(_m11, _m12, _m13, 0.0, _m21, _m22, _m23, 0.0, _m31, _m32, _m33, 0.0, _offsetX, _offsetY, _offsetZ, 1.0);
            }
        }
        public double M23
        {
            get { return _m23; }
            set
            {
                _m23 = value;
                Matrix = new Matrix3D(_m11, _m12, _m13, 0.0, _m21, _m22, _m23, 0.0, _m31, _m32, _m33, 0.0, _offsetX, _offsetY, _offsetZ, 1.0);
            }
        }
        public double M33
        {
            get { return _m33; }
            set
            {
                _m33 = value;
                Matrix = new Matrix3D(_m11, _m12, _m13, 0.0, _m21, _m22, _m23, 0.0, _m31, _m32, _m33, 0.0, _offsetX, _offsetY, _offsetZ, 1.0);
            }
        }
        public double OffsetZ
        {
            get { return _offsetZ; }
            set
            {
                _offsetZ = value;
                Matrix = new Matrix3D(_m11, _m12, _m13, 0.0, _m21, _m22, _m23, 0.0, _m31, _m32, _m33, 0.0, _offsetX, _offsetY, _offsetZ, 1.0);
            }
        }

        /// <summary>
        /// Setting Matrix directly leaves the coefficient fields unchanged, so the getters then
        /// disagree with it, and the next coefficient setter overwrites it with a matrix built from
        /// the fields.
        /// </summary>
        public Matrix3D Matrix
        {
            get { return (Matrix3D)GetValue(MatrixProperty); }
            set { SetValue(MatrixProperty, value); }
        }
    }

    // used to hold the variation library of possible variations
    public class VariationDef : DependencyObject
    {
        internal static int VariationDefInitStage;

        // the definition has a name, some parameters, and some code.
        internal static DependencyProperty NameProperty = DependencyProperty.Register("Name", typeof(string), typeof(VariationDef));
        /// <summary>
        /// Holds only parameter names; their values live in the VariationParameter objects that
        /// each Variation creates from them.
        /// </summary>
        internal static DependencyProperty ParamsProperty = DependencyProperty.Register("Params", typeof(ObservableCollection<string>), typeof(VariationDef));
        internal static DependencyProperty CodeProperty = DependencyProperty.Register("Code", typeof(string), typeof(VariationDef));

        public ObservableCollection<string> get_Params()
        {
            return (ObservableCollection<string>)GetValue(ParamsProperty);
        }

        public void set_Params(object x)
        {
            SetValue(ParamsProperty, x);
        }

        public string get_Name()
        {
            return (string)GetValue(NameProperty);
        }

        public void set_Name(object x)
        {
            SetValue(NameProperty, x);
        }

        public string get_Code()
        {
            return (string)GetValue(CodeProperty);
        }

        public void set_Code(object x)
        {
            SetValue(CodeProperty, x);
        }

        public override string ToString()
        {
            // Overrides the standard behavior of ToString() so that when a textblock is bound to the name,
            // it will display the proper name. Otherwise it uses the inbuilt ToString on the DependencyObjects
            return get_Name();
        }
    }

    // Used to store the variations in the Xform
    public class Variation : DependencyObject
    {
        internal static int VariationInitStage;

        /// <summary>
        /// Set by Create. A Variation made with new has null here, and its ToString then throws
        /// NullReferenceException.
        /// </summary>
        internal VariationDef _definition = null;    // this is the variation definition that has the
        //   name, params & code

        internal static DependencyProperty ParamsProperty =
            DependencyProperty.Register("Params", typeof(ObservableCollection<VariationParameter>), typeof(Variation));

        public ObservableCollection<VariationParameter> Params
        {
            get { return (ObservableCollection<VariationParameter>)GetValue(ParamsProperty); }
            set { SetValue(ParamsProperty, value); }
        }

        public VariationDef Definition
        {
            get { return _definition; }
            internal set { _definition = value; }
        }

        /// <summary>
        /// A variation of the definition, with one parameter per parameter name of the definition,
        /// each starting at 0.
        /// </summary>
        public static Variation Create(VariationDef definition)
        {
            Variation o = new Variation();
            o.Definition = definition;
            // Assigned before the loop, because the Params getter returns null until it is set.
            o.Params = new ObservableCollection<VariationParameter>();
            // Names are copied once, so names added to the definition later do not appear in
            // existing variations, and a duplicate name gives two parameters. A definition whose
            // Params is null makes this loop throw NullReferenceException.
            foreach (string name in definition.get_Params())
            {
                o.Params.Add(VariationParameter.Create(name, 0.0));
            }
            return o;
        }

        public override string ToString()
        {
            // Overrides the standard behavior of ToString() so that when a textblock is bound to the name,
            // it will display the proper name. Otherwise it uses the inbuilt ToString on the DependencyObjects
            return Definition.get_Name();
        }
    }

    // used in the panel for entering the variables.
    public class VariationParameter : DependencyObject
    {
        internal static int VariationParameterInitStage;

        internal static DependencyProperty ParamNameProperty = DependencyProperty.Register("ParamName", typeof(string), typeof(VariationParameter));
        internal static DependencyProperty ParamValueProperty = DependencyProperty.Register("ParamValue", typeof(double), typeof(VariationParameter));

        public string ParamName
        {
            get { return (string)GetValue(ParamNameProperty); }
            set { SetValue(ParamNameProperty, value); }
        }

        public double ParamValue
        {
            get { return (double)GetValue(ParamValueProperty); }
            set { SetValue(ParamValueProperty, value); }
        }

        /// <summary>
        /// The parameter starts at the value passed in; Variation.Create passes 0.0.
        /// </summary>
        public static VariationParameter Create(string name, double value)
        {
            VariationParameter o = new VariationParameter();
            o.ParamName = name;
            o.ParamValue = value;
            return o;
        }
    }
}
