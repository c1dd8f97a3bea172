// Plain stand-in of java.lang.Math (the head aliases it; no member of it is called).
namespace Java.Lang
{
    public static class Math
    {
    }
}
