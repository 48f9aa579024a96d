/*
 * Collects a name, link and logo link for a new website and saves them as a Website row through
 * its own short-lived context. The window closes on OK whether or not anything was saved, and on
 * Cancel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Data.Entity;


namespace EntityFrameworkSample
{
    /// <summary>
    /// Interaction logic for AddWebsiteWindow.xaml
    /// </summary>
    public partial class AddWebsiteWindow : Window
    {
        public AddWebsiteWindow()
        {
            this.InitializeComponent();
        }

        private async void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // All three boxes must be non-empty. If any is empty, nothing is stored, but the
            // window still closes below.
            if (txtName.Text != string.Empty && txtLink.Text != string.Empty && txtLogoLink.Text != string.Empty)
            {
                using RssDBEntities db = new RssDBEntities();
                Website site = new Website();
                site.Name = txtName.Text;
                site.Link = txtLink.Text;
                site.LogoLink = txtLogoLink.Text;
                db.Websites.Add(site);
                // Close runs only after the save finishes, so the main window's reload after
                // ShowDialog returns already sees the new row.
                await db.SaveChangesAsync();
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
