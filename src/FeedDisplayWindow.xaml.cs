/*
 * Modal window that loads the given feed link in its web browser control as soon as it is
 * constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace EntityFrameworkSample
{
    /// <summary>
    /// Interaction logic for FeedDisplayWindow.xaml
    /// </summary>
    public partial class FeedDisplayWindow : Window
    {
        public FeedDisplayWindow(string url)
        {
            InitializeComponent();
            webBrowser.Navigate(url);
        }
    }
}
