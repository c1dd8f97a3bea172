// Stand-in of MvvmCross's IoC options and [MvxInject] (called members only), written from the callers.
using System;

namespace MvvmCross.IoC
{
    public interface IMvxIocOptions
    {
        IMvxPropertyInjectorOptions PropertyInjectorOptions { get; }
    }

    public class MvxIocOptions : IMvxIocOptions
    {
        /// <summary>None by default: no property is injected.</summary>
        public IMvxPropertyInjectorOptions PropertyInjectorOptions { get; set; } = MvxPropertyInjectorOptions.None;
    }

    public enum MvxPropertyInjection
    {
        None,
        /// <summary>Only properties marked with <see cref="MvxInjectAttribute"/>.</summary>
        MvxInjectInterfaceProperties
    }

    public interface IMvxPropertyInjectorOptions
    {
        MvxPropertyInjection InjectIntoProperties { get; }
    }

    public class MvxPropertyInjectorOptions : IMvxPropertyInjectorOptions
    {
        public MvxPropertyInjection InjectIntoProperties { get; set; }

        public static IMvxPropertyInjectorOptions None { get; } = new MvxPropertyInjectorOptions { InjectIntoProperties = MvxPropertyInjection.None };

        public static IMvxPropertyInjectorOptions MvxInject { get; } = new MvxPropertyInjectorOptions { InjectIntoProperties = MvxPropertyInjection.MvxInjectInterfaceProperties };
    }

    /// <summary>Marks a settable property the container fills after construction.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class MvxInjectAttribute : Attribute
    {
    }
}
