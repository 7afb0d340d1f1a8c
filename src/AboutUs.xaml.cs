/*
 * Shows the about page and, when its rate button is pressed, asks the platform to open the Play
 * Store listing for the fixed package id.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CALNEVIO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutUs : ContentPage
    {
        const string PackageId = "com.companyname.calnevio";

        public AboutUs()
        {
            InitializeComponent();
        }

        void Rate_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://play.google.com/store/apps/details?id=" + PackageId));
        }
    }
}
