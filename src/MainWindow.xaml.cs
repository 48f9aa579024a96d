/*
 * Lists websites and builds a tag cloud from one shared context. Selecting a website or clicking a
 * tag fills the feed list, and selecting a feed opens it in a browser window. Adding or deleting a
 * website reloads the website list from that same context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Data.Entity;

namespace EntityFrameworkSample
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Lives as long as the window. Every handler reads through it, and the delete handler
        /// removes the entities this context loaded into the list.
        /// </summary>
        RssDBEntities db = new RssDBEntities();
        public MainWindow()
        {
            InitializeComponent();
        }

        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The website query runs on a background thread. The tag loop below then runs on the
            // UI thread once it completes.
            lstWebsites.ItemsSource = await SelectWebsites();
            Random rnd = new Random();
            foreach (Tag t in db.Tags)
            {
                TextBlock txt = new TextBlock();
                // The upper bound is exclusive, so sizes range from 20 to 49. They are random and
                // do not reflect tag usage.
                txt.FontSize = rnd.Next(20, 50);
                txt.Text = t.Name;
                txt.VerticalAlignment = VerticalAlignment.Center;
                txt.Margin = new Thickness(2);
                txt.MouseDown += new MouseButtonEventHandler(txt_MouseDown);
                this.pnlTags.Children.Add(txt);
            }
        }
        private async Task<List<Website>> SelectWebsites()
        {
            return await Task.Run(() => db.Websites.ToList());
        }

        void txt_MouseDown(object sender, MouseButtonEventArgs e)
        {
            TextBlock txt = sender as TextBlock;
            // The tag is found again by its displayed name. First throws if no tag matches, and if
            // two tags share a name the first one returned wins.
            Tag tag = db.Tags.First(item => item.Name == txt.Text);
            this.lstFeeds.ItemsSource = tag.RssFeeds.ToList();
            this.txtTitle.Text = tag.Name;

        }

        private void lstWebsites_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Website selected_website = this.lstWebsites.SelectedItem as Website;
            if (selected_website != null)
            {
                // Filters on the WebsiteID foreign key instead of the website's RssFeeds
                // collection.
                this.lstFeeds.ItemsSource = db.RssFeeds.Where(item => item.WebsiteID == selected_website.WebsiteID).ToList();
                this.txtTitle.Text = selected_website.Name;
            }
        }

        private void btnAddWebSite_Click(object sender, RoutedEventArgs e)
        {
            AddWebsiteWindow add_window = new AddWebsiteWindow();
            add_window.ShowDialog();
            lstWebsites.ItemsSource = null;
            // The new row was saved by another context, so it shows here because this is a fresh
            // database query.
            lstWebsites.ItemsSource = db.Websites.ToList();
        }

        private void lstFeeds_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RssFeed selected_feed = this.lstFeeds.SelectedItem as RssFeed;
            if (selected_feed != null)
            {
                // Blocks until the browser window closes. The feed stays selected, so picking the
                // same feed again raises no new SelectionChanged.
                FeedDisplayWindow feed_window = new FeedDisplayWindow(selected_feed.Link);
                feed_window.ShowDialog();
            }
        }

        private async void btnDeleteWebSite_Click(object sender, RoutedEventArgs e)
        {
            if (lstWebsites.SelectedItem != null)
            {
                Website website = lstWebsites.SelectedItem as Website;
                // Both collections are copied first, because removing items from the live
                // collections while enumerating them would throw.
                foreach (RssFeed feed in website.RssFeeds.ToList())
                {
                    foreach (Tag t in feed.Tags.ToList())
                    {
                        // Clearing the feed's tags drops its links to tags before the feed itself
                        // is removed.
                        feed.Tags.Remove(t);
                    }
                    db.RssFeeds.Remove(feed);
                }
                db.Websites.Remove(website);
                // A single save commits the tag unlinking and the feed and website removals
                // together.
                await db.SaveChangesAsync();
            }

            lstWebsites.ItemsSource = null;
            lstWebsites.ItemsSource = db.Websites.ToList();
        }
    }
}
