// Plain stand-in of java.lang.Object, the base of Android's Java-bound types.
namespace Java.Lang
{
    public class Object : System.IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
