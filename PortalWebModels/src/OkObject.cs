namespace PortalWeb.Models
{
    /// <summary>
    /// JSON answer with a success flag and, in the second form, the data that goes with it.
    /// </summary>
    public class OkObject<T>
    {
        public T Ok { get; set; }

        public OkObject(T ok)
        {
            Ok = ok;
        }
    }

    public class OkObject<T1, T2> : OkObject<T1>
    {
        public T2 Obj { get; set; }

        public OkObject(T1 ok, T2 obj) : base(ok)
        {
            Obj = obj;
        }
    }
}
