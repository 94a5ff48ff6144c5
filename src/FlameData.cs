namespace FlameData
{
    /// <summary>
    /// The twelve affine coefficients of an xform, written by SaveFlam4 as the attributes a to l
    /// of a coefs element.
    /// </summary>
    public class Affine
    {
        public float kv;
        public float kw;
        public float kx;
        public float ky;
        public float kz;
        public float la;
        public float lb;
        public float lc;
        public float ld;
        public float le;
        public float lf;
        public float lg;
    }

    /// <summary>
    /// A variation as a library file holds it: ko is its name, kp its code, kq its parameter names
    /// and kr the flag that SaveFlam4's predicate tests.
    /// </summary>
    public class VariationDef
    {
        public string ko;
        public string kp;
        public Microsoft.FSharp.Collections.FSharpList<string> kq;
        public bool kr;
    }
}
