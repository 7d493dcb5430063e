using System.Windows;

namespace WPF_App
{
    public partial class App : Application
    {
    }
}
