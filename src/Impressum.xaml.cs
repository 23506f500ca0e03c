/*
 * Code-behind for a content page defined entirely by its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Weinrechnerlel
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Impressum : ContentPage
	{
		public Impressum ()
		{
			// Builds the XAML layout; named elements stay null until this runs.
			InitializeComponent ();
		}
	}
}
