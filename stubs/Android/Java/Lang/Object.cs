// Plain stand-in of java.lang.Object, the base of Android's Java-bound types.
namespace Java.Lang
{
    public class Object : System.IDisposable
    {
        public virtual void Dispose()
        {
        }
    }
}
