// Stand-in of MvvmCross's IoC container (called members only), written from the callers: constructor
// injection through the public constructor with the most parameters, lazy thread-safe singletons,
// new-per-resolve types, [MvxInject] property injection, later registrations replace earlier ones.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MvvmCross.IoC
{
    public class MvxIoCResolveException : Exception
    {
        public MvxIoCResolveException(string message, Exception inner = null) : base(message, inner)
        {
        }
    }

    /// <summary>
    /// A singleton built once on first use. Thread-safe; a failed build is not remembered, so a later
    /// resolve tries again.
    /// </summary>
    public sealed class MvxLazySingleton
    {
        private readonly object _SyncRoot = new object();
        private readonly Func<object> _Constructor;
        private volatile bool _IsBuilt;
        private bool _IsBuilding;
        private object _Instance;

        public MvxLazySingleton(Func<object> constructor)
        {
            _Constructor = constructor;
        }

        public object Get()
        {
            if (_IsBuilt)
                return _Instance;

            lock (_SyncRoot)
            {
                if (_IsBuilt)
                    return _Instance;
                if (_IsBuilding)
                    throw new MvxIoCResolveException("Circular dependency while building a lazy singleton");

                _IsBuilding = true;
                try
                {
                    _Instance = _Constructor();
                    _IsBuilt = true;
                }
                finally
                {
                    _IsBuilding = false;
                }

                return _Instance;
            }
        }
    }

    public class MvxIoCContainer : IMvxIoCProvider
    {
        private readonly object _SyncRoot = new object();
        private readonly Dictionary<Type, Func<object>> _Resolvers = new Dictionary<Type, Func<object>>();
        private readonly IMvxIocOptions _Options;

        public MvxIoCContainer(IMvxIocOptions options = null)
        {
            _Options = options ?? new MvxIocOptions();
        }

        #region Registration

        private void SetResolver(Type serviceType, Func<object> resolver)
        {
            lock (_SyncRoot)
            {
                _Resolvers[serviceType] = resolver;
            }
        }

        public void RegisterSingleton<T>(T instance) where T : class
        {
            SetResolver(typeof(T), () => instance);
        }

        public void RegisterSingleton<T>(Func<T> constructor) where T : class
        {
            RegisterSingleton(typeof(T), () => constructor());
        }

        public void RegisterSingleton(Type serviceType, Func<object> constructor)
        {
            var singleton = new MvxLazySingleton(constructor);
            SetResolver(serviceType, singleton.Get);
        }

        public void LazyConstructAndRegisterSingleton<TInterface, TType>()
            where TInterface : class
            where TType : class, TInterface
        {
            RegisterSingleton(typeof(TInterface), () => IoCConstruct(typeof(TType)));
        }

        public void LazyConstructAndRegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            RegisterSingleton(constructor);
        }

        public void RegisterType<TFrom, TTo>()
            where TFrom : class
            where TTo : class, TFrom
        {
            SetResolver(typeof(TFrom), () => IoCConstruct(typeof(TTo)));
        }

        #endregion

        #region Resolution

        private bool TryGetResolver(Type type, out Func<object> resolver)
        {
            lock (_SyncRoot)
            {
                return _Resolvers.TryGetValue(type, out resolver);
            }
        }

        public bool CanResolve(Type type)
        {
            return TryGetResolver(type, out _);
        }

        public T Resolve<T>() where T : class
        {
            return (T)Resolve(typeof(T));
        }

        public object Resolve(Type type)
        {
            if (!TryGetResolver(type, out var resolver))
                throw new MvxIoCResolveException($"Failed to resolve type {type.FullName}: nothing is registered for it");

            return resolver();
        }

        public bool TryResolve<T>(out T resolved) where T : class
        {
            resolved = null;
            if (!TryGetResolver(typeof(T), out var resolver))
                return false;

            resolved = (T)resolver();
            return true;
        }

        public T IoCConstruct<T>() where T : class
        {
            return (T)IoCConstruct(typeof(T));
        }

        /// <summary>
        /// Builds <paramref name="type"/> through its public constructor with the most parameters,
        /// each resolved from the container (an unregistered optional parameter takes its default).
        /// </summary>
        public object IoCConstruct(Type type)
        {
            var constructor = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault();
            if (constructor == null)
                throw new MvxIoCResolveException($"Failed to construct {type.FullName}: no public constructor");

            var parameters = constructor.GetParameters();
            var arguments = new object[parameters.Length];
            for (var i = 0; i < parameters.Length; i++)
            {
                var parameter = parameters[i];
                if (TryGetResolver(parameter.ParameterType, out var resolver))
                {
                    arguments[i] = resolver();
                }
                else if (parameter.HasDefaultValue)
                {
                    arguments[i] = parameter.DefaultValue;
                }
                else
                {
                    throw new MvxIoCResolveException(
                        $"Failed to construct {type.FullName}: parameter {parameter.Name} of type {parameter.ParameterType.FullName} is not registered");
                }
            }

            object instance;
            try
            {
                instance = constructor.Invoke(arguments);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                throw new MvxIoCResolveException($"Failed to construct {type.FullName}: {e.InnerException.Message}", e.InnerException);
            }

            InjectProperties(instance);
            return instance;
        }

        /// <summary>With the MvxInject option, fills the [MvxInject] properties that are registered.</summary>
        private void InjectProperties(object instance)
        {
            if (_Options.PropertyInjectorOptions?.InjectIntoProperties != MvxPropertyInjection.MvxInjectInterfaceProperties)
                return;

            // This stub fills every [MvxInject] property that has a setter, including non-public
            // ones and properties of any type. MvvmCross injects only public, writable properties
            // of interface type.
            var properties = instance.GetType()
                .GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(p => p.GetCustomAttributes(typeof(MvxInjectAttribute), true).Any());
            foreach (var property in properties)
            {
                var setter = property.GetSetMethod(true);
                if (setter == null || !TryGetResolver(property.PropertyType, out var resolver))
                    continue;

                setter.Invoke(instance, new[] { resolver() });
            }
        }

        #endregion
    }

    /// <summary>Creates the container and makes it <see cref="Mvx.IoCProvider"/>.</summary>
    public static class MvxIoCProvider
    {
        public static IMvxIoCProvider Initialize(IMvxIocOptions options = null)
        {
            var container = new MvxIoCContainer(options);
            Mvx.IoCProvider = container;
            return container;
        }
    }
}
