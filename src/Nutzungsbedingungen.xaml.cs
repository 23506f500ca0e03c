/*
 * Terms page, shown modally. Accepting stores Zst as "true", saves it and pushes MasterDetailPage1
 * modally. Declining stores "false", saves it and pops back to the page below.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Weinrechnerlel.Models;

namespace Weinrechnerlel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Nutzungsbedingungen : ContentPage
    {
        User_Response us;

        public Nutzungsbedingungen(User_Response us)
        {
            InitializeComponent();
            this.us = us;
        }

        async void Akzeptieren_Clicked(object sender, EventArgs e)
        {
            Application.Current.Properties["Zst"] = "true";
            // Awaited before navigating, so the choice is already written to the store when the
            // next page appears.
            await Application.Current.SavePropertiesAsync();
            await Navigation.PushModalAsync(new MasterDetailPage1());
        }

        async void Ablehnen_Clicked(object sender, EventArgs e)
        {
            Application.Current.Properties["Zst"] = "false";
            await Application.Current.SavePropertiesAsync();
            // Removes this modal page, so Startpage is on top again.
            await Navigation.PopModalAsync();
        }
    }
}
