// Stand-in of MvvmCross's static Mvx entry point (called members only), written from the callers.
using System;
using MvvmCross.IoC;

namespace MvvmCross
{
    /// <summary>
    /// Static access to the IoC container. The host sets <see cref="IoCProvider"/> (or calls
    /// <see cref="MvxIoCProvider.Initialize"/>) before anything resolves.
    /// </summary>
    public static class Mvx
    {
        public static IMvxIoCProvider IoCProvider { get; set; }

        public static T Resolve<T>() where T : class
        {
            return IoCProvider.Resolve<T>();
        }

        public static void RegisterSingleton<T>(T instance) where T : class
        {
            IoCProvider.RegisterSingleton(instance);
        }

        /// <summary>Lazy: the factory runs on the first resolve only.</summary>
        public static void RegisterSingleton<T>(Func<T> constructor) where T : class
        {
            IoCProvider.RegisterSingleton(constructor);
        }

        public static void LazyConstructAndRegisterSingleton<T>(Func<T> constructor) where T : class
        {
            IoCProvider.LazyConstructAndRegisterSingleton(constructor);
        }

        public static T IoCConstruct<T>() where T : class
        {
            return IoCProvider.IoCConstruct<T>();
        }

        public static void RegisterType<TFrom, TTo>()
            where TFrom : class
            where TTo : class, TFrom
        {
            IoCProvider.RegisterType<TFrom, TTo>();
        }
    }
}
