/*
 * Main page with a master menu. The Impressum button swaps the detail area for a navigation page
 * holding Impressum.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Weinrechnerlel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MasterDetailPage1 : MasterDetailPage
    {
        public MasterDetailPage1()
        {
            InitializeComponent();
        }

        void Impressum_Clicked(object sender, EventArgs e)
        {
            Detail = new NavigationPage(new Impressum());
            // Hides the master menu so the new detail is visible.
            IsPresented = false;
        }
    }
}
