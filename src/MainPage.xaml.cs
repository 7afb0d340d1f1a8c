/*
 * A Shell page whose content is declared in XAML and loaded during construction.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace CALNEVIO
{
    [DesignTimeVisible(false)]
    public partial class MainPage : Shell
    {
        public MainPage()
        {
            InitializeComponent();
        }
    }
}
