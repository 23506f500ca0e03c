/*
 * Decides which page to open when the start button is tapped. It reads the "Zst" entry from the
 * application's stored Properties on a background task, then opens either the Nutzungsbedingungen
 * page or MasterDetailPage1 as a modal page. IsBusy keeps a second tap from starting another
 * check, and the control named los is hidden until the check ends.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Weinrechnerlel.Models;

namespace Weinrechnerlel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Startpage : ContentPage
    {
        public Startpage()
        {
            InitializeComponent();
        }
        async void StartButton_Clicked(object sender, EventArgs e)
        {

            int zst = 0;
            // A tap that arrives while a check is still running is ignored.
            if (IsBusy) return;

            try
            {

                IsBusy = true;
                los.IsVisible = false;
                // The lambda writes the captured zst, and the finally block reads it after the
                // await.
                await Task.Run(() =>
                {
                var zstWert = "false";
                if (Xamarin.Forms.Application.Current.Properties.ContainsKey("Zst"))
                {  // gibt es in Properties den Schlüssel?
                    zstWert = Convert.ToString(Xamarin.Forms.Application.Current.Properties["Zst"]); 
                }
                else
                {
                    zstWert = "false";
                }

                     


                    if (zstWert=="false")
                        zst = 0;
                    if (zstWert == "false")
                        zst = 0;
                    // Only the exact string "true" sets zst to 1, so a missing key or any other
                    // value leaves it at 0.
                    if (zstWert == "true")
                        zst = 1;
                });

            }
            finally
            {
                IsBusy = false;
                los.IsVisible = true;
                // This runs in finally, so a page opens even if reading the property throws. In
                // that case zst is still 0 and the terms page opens with an empty id.
                if (zst == 0)
                {
                    User_Response us = new User_Response();
                    us.id = "";
                    await Navigation.PushModalAsync(new Nutzungsbedingungen(us));

                }
                else
                    if (zst == 1)
                {
                    await Navigation.PushModalAsync(new MasterDetailPage1());
                }

            }
        }
    }
}
