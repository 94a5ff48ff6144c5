namespace FlameData
{
    /// <summary>
    /// The twelve affine coefficients of an xform, written by SaveFlam4 as the attributes a to l
    /// of a coefs element.
    /// </summary>
    public class Affine
    {
        public float a;
        public float b;
        public float c;
        public float d;
        public float e;
        public float f;
        public float g;
        public float h;
        public float i;
        public float j;
        public float k;
        public float l;
    }

    /// <summary>
    /// A variation as a library file holds it: its name, its code, its parameter names, and kr, the
    /// flag that SaveFlam4's predicate tests.
    /// </summary>
    public class VariationDef
    {
        public string name;
        public string code;
        public Microsoft.FSharp.Collections.FSharpList<string> parameters;
        public bool kr;
    }
}
