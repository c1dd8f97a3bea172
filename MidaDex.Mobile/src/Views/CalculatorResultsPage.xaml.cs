/*
 * An MvvmCross Xamarin.Forms page typed to CalculatorResultsViewModel, with its layout defined in
 * XAML.
 */
namespace MidaDex.Mobile.Views
{
	using global::Xamarin.Forms;
	using global::Xamarin.Forms.Xaml;

	public partial class CalculatorResultsPage : global::MvvmCross.Forms.Views.MvxContentPage<global::MidaDex.Mobile.Core.ViewModels.CalculatorResultsViewModel>
	{
		public CalculatorResultsPage ()
		{
			// Builds the controls declared in the XAML, so they exist before anything uses them.
			this.InitializeComponent ();
		}
	}
}
