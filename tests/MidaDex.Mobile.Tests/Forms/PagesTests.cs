using System;
using System.Linq;
using System.Runtime.Serialization;
using MidaDex.Mobile.Views;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xunit;

namespace MidaDex.Mobile.Tests.Forms
{
    public class PagesTests
    {
        /// <summary>
        /// Every page of the app is built and bound to its view model as the presenter does it (the
        /// page's generic argument names the view model); no binding may name a missing member.
        /// </summary>
        [Fact]
        public void EveryPageBindsToItsViewModel()
        {
            FormsTestSupport.Initialize();
            var pageTypes = typeof(MainPage).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && typeof(IMvxPage).IsAssignableFrom(t))
                .ToList();
            Assert.Equal(35, pageTypes.Count);

            var failures = pageTypes.SelectMany(pageType =>
            {
                FormsTestSupport.TakeBindingFailures();
                var viewModelType = ViewModelTypeOf(pageType);
                // Bindings are checked against the view model's members; its services are not needed.
                var viewModel = (MvvmCross.ViewModels.IMvxViewModel)FormatterServices.GetUninitializedObject(viewModelType);
                var page = (Page)Activator.CreateInstance(pageType);
                ((IMvxPage)page).ViewModel = viewModel;
                Assert.Same(viewModel, page.BindingContext);
                return FormsTestSupport.TakeBindingFailures().Select(f => $"{pageType.Name}: {f}");
            }).ToList();

            Assert.Empty(failures);
        }

        private static Type ViewModelTypeOf(Type pageType)
        {
            var type = pageType;
            while (!type.IsGenericType)
                type = type.BaseType;
            return type.GetGenericArguments()[0];
        }
    }
}
