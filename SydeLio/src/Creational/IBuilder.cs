using System;

namespace SydeLio.Creational
{
    /// <summary>
    /// Starts a fluent build of a registered object.
    /// </summary>
    public interface IBuilder
    {
        IObjectBuilder<T> Create<T>() where T : class;
    }

    /// <summary>
    /// Applies setup actions to one resolved instance and hands it out.
    /// </summary>
    public interface IObjectBuilder<T> where T : class
    {
        IObjectBuilder<T> With(Action<T> action);

        IObjectBuilder<T> And(Action<T> action);

        T Build();
    }
}
