/*
 * Starts the app with a new MainPage as its root page.
 */
using Xamarin.Forms;

namespace CALNEVIO
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            MainPage = new MainPage();
        }
    }
}
