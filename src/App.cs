/*
 * Starts the app with a Startpage as its first, root page.
 */
using Xamarin.Forms;

namespace Weinrechnerlel
{
    public class App : Application
    {
        public App()
        {
            MainPage = new Startpage();
        }
    }
}
