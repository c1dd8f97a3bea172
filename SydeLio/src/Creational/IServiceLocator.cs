using System;

namespace SydeLio.Creational
{
    /// <summary>
    /// The container the gateway builds requests and responses from.
    /// </summary>
    public interface IServiceLocator
    {
        T Resolve<T>() where T : class;

        /// <summary>
        /// Registers T2 as a lazy singleton for T.
        /// </summary>
        void Register<T, T2>() where T : class where T2 : class, T;

        void Register<T>(Func<T> creatorFunc) where T : class;

        /// <summary>
        /// Registers T2 for T with a new instance on every resolve.
        /// </summary>
        void RegisterType<T, T2>() where T : class where T2 : class, T;
    }
}
