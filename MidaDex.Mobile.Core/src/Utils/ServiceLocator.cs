/*
 * Forwards IServiceLocator calls to the MvvmCross static IoC container.
 */
using MvvmCross;
using SydeLio.Creational;

namespace MidaDex.Mobile.Core.Utils
{
    public class ServiceLocator : IServiceLocator
    {
        public T Resolve<T>()
            where T : class
        {
            return Mvx.Resolve<T>();
        }

        public void Register<T, T2>()
            where T : class
            where T2 : class, T
        {
            // Registers a lazy singleton: T2 is built once, on first resolve, with its constructor
            // dependencies taken from the container.
            Mvx.LazyConstructAndRegisterSingleton<T>(Mvx.IoCConstruct<T2>);
        }

        public void Register<T>(System.Func<T> creatorFunc)
            where T : class
        {
            Mvx.RegisterSingleton<T>(creatorFunc);
        }

        public void RegisterType<T, T2>()
            where T : class
            where T2 : class, T
        {
            // Unlike the Register overloads, this builds a new T2 for every resolve.
            Mvx.RegisterType<T, T2>();
        }
    }
}
