// Stand-in of MvvmCross's property-change base (called members only), written from the callers.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MvvmCross.Base;

namespace MvvmCross.ViewModels
{
    /// <summary>
    /// Every raise goes through the virtual <see cref="RaisePropertyChanged(PropertyChangedEventArgs)"/>,
    /// called synchronously. The event itself is raised on the main thread when a main-thread
    /// dispatcher is registered and the caller is elsewhere; otherwise at once.
    /// </summary>
    public abstract class MvxNotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public Task RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            return RaisePropertyChanged(GetPropertyName(property));
        }

        public Task RaisePropertyChanged([CallerMemberName] string whichProperty = "")
        {
            return RaisePropertyChanged(new PropertyChangedEventArgs(whichProperty));
        }

        public virtual Task RaisePropertyChanged(PropertyChangedEventArgs changedArgs)
        {
            if (PropertyChanged == null)
                return Task.CompletedTask;

            IMvxMainThreadAsyncDispatcher dispatcher = null;
            if (Mvx.IoCProvider == null || !Mvx.IoCProvider.TryResolve(out dispatcher) || dispatcher.IsOnMainThread)
            {
                PropertyChanged?.Invoke(this, changedArgs);
                return Task.CompletedTask;
            }

            return dispatcher.ExecuteOnMainThreadAsync(() => PropertyChanged?.Invoke(this, changedArgs));
        }

        private static string GetPropertyName<T>(Expression<Func<T>> property)
        {
            var body = property.Body;
            if (body is UnaryExpression unary)
                body = unary.Operand;
            if (body is MemberExpression member)
                return member.Member.Name;

            throw new ArgumentException("The expression must name a property", nameof(property));
        }
    }
}
