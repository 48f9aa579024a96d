using System.Windows;

namespace EntityFrameworkSample
{
    public partial class App : Application
    {
    }
}
