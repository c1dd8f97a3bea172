// Stand-in of MvvmCross's IoC provider interface (called members only), written from the callers.
using System;

namespace MvvmCross.IoC
{
    public interface IMvxIoCProvider
    {
        T Resolve<T>() where T : class;

        object Resolve(Type type);

        bool TryResolve<T>(out T resolved) where T : class;

        bool CanResolve(Type type);

        /// <summary>Registers an instance under the static type <typeparamref name="T"/>.</summary>
        void RegisterSingleton<T>(T instance) where T : class;

        /// <summary>Registers a lazy singleton built by <paramref name="constructor"/> on first resolve.</summary>
        void RegisterSingleton<T>(Func<T> constructor) where T : class;

        void RegisterSingleton(Type serviceType, Func<object> constructor);

        void LazyConstructAndRegisterSingleton<TInterface, TType>()
            where TInterface : class
            where TType : class, TInterface;

        void LazyConstructAndRegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class;

        /// <summary>A new instance of <typeparamref name="TTo"/> on every resolve.</summary>
        void RegisterType<TFrom, TTo>()
            where TFrom : class
            where TTo : class, TFrom;

        T IoCConstruct<T>() where T : class;

        object IoCConstruct(Type type);
    }
}
