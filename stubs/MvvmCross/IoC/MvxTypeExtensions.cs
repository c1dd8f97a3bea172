// Stand-in of MvvmCross's convention-registration helpers (called members only), written from the callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MvvmCross.IoC
{
    /// <summary>An implementation type with the service types it is registered under.</summary>
    public class ServiceTypeAndImplementationTypePair
    {
        public ServiceTypeAndImplementationTypePair(IList<Type> serviceTypes, Type implementationType)
        {
            ServiceTypes = serviceTypes;
            ImplementationType = implementationType;
        }

        public IList<Type> ServiceTypes { get; }

        public Type ImplementationType { get; }
    }

    public static class MvxTypeExtensions
    {
        /// <summary>Public, non-abstract, non-generic classes with a public constructor.</summary>
        public static IEnumerable<Type> CreatableTypes(this Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }

            return types.Where(t => t.IsClass && !t.IsAbstract && t.IsPublic && !t.ContainsGenericParameters
                                    && t.GetConstructors(BindingFlags.Public | BindingFlags.Instance).Any());
        }

        /// <summary>Pairs each type with all the interfaces it implements.</summary>
        public static IEnumerable<ServiceTypeAndImplementationTypePair> AsInterfaces(this IEnumerable<Type> types)
        {
            return types.Select(t => new ServiceTypeAndImplementationTypePair(t.GetInterfaces().ToList(), t));
        }

        /// <summary>
        /// One lazy instance per implementation, shared by all its service types. Nothing is built
        /// here; a later registration of a service type replaces this one.
        /// </summary>
        public static void RegisterAsLazySingleton(this IEnumerable<ServiceTypeAndImplementationTypePair> pairs)
        {
            var provider = Mvx.IoCProvider;
            foreach (var pair in pairs)
            {
                var implementationType = pair.ImplementationType;
                var singleton = new MvxLazySingleton(() => provider.IoCConstruct(implementationType));
                foreach (var serviceType in pair.ServiceTypes)
                {
                    provider.RegisterSingleton(serviceType, singleton.Get);
                }
            }
        }
    }
}
