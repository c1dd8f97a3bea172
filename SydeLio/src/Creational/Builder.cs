/*
 * Resolves an instance of T from the service locator, then runs each With or And action on that
 * same instance at once, in call order. Build then returns the instance. Whether Create yields a
 * fresh object or a shared one depends on how T was registered, so setup actions on a singleton
 * registration change the shared instance.
 */
using System;

namespace SydeLio.Creational
{
    /// <summary>
    /// Resolves the object from the service locator and lets the caller set it up before use.
    /// </summary>
    public class Builder : IBuilder
    {
        private readonly IServiceLocator _ServiceLocator;

        public Builder(IServiceLocator serviceLocator)
        {
            _ServiceLocator = serviceLocator;
        }

        public IObjectBuilder<T> Create<T>() where T : class
        {
            return new ObjectBuilder<T>(_ServiceLocator.Resolve<T>());
        }

        private class ObjectBuilder<T> : IObjectBuilder<T> where T : class
        {
            private readonly T _Instance;

            public ObjectBuilder(T instance)
            {
                _Instance = instance;
            }

            public IObjectBuilder<T> With(Action<T> action)
            {
                action(_Instance);
                return this;
            }

            public IObjectBuilder<T> And(Action<T> action)
            {
                // And is the same as With; it only exists so chains read naturally.
                return With(action);
            }

            public T Build()
            {
                return _Instance;
            }
        }
    }
}
