/*
 * Each test checks one job against its own fresh SQLite database. NewDatabase points the
 * process-wide DataDirectory at a new temp folder, runs RssDB.sql there and seeds two websites,
 * three feeds and two tags. The test then opens an RssDBEntities context and runs the same query
 * the window does, followed by assertions. Titles sorts feed titles so the assertions don't depend
 * on the order rows come back in.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Xunit;

// DataDirectory is one for the whole process, so the tests must not run at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EntityFrameworkSample.Tests
{
    /// <summary>
    /// One test a job, each on a fresh database made from RssDB.sql and reached through
    /// new RssDBEntities() with the queries the windows run.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Websites A (feeds a1 with news and tech, a2 with news) and B (feed b1 with tech).
        /// </summary>
        private static void NewDatabase()
        {
            // This check runs before any connection is opened, so on other architectures the test
            // is skipped rather than failing.
            Assert.SkipUnless(RuntimeInformation.ProcessArchitecture is Architecture.X64 or Architecture.X86,
                "System.Data.SQLite ships its native SQLite.Interop for x86 and x64 only");
            // The trailing separator lets the |DataDirectory|RssDB.db form join as folder plus
            // file name. A new temp subdirectory on every call means the script always builds its
            // tables in an empty folder.
            AppDomain.CurrentDomain.SetData("DataDirectory", Directory.CreateTempSubdirectory().FullName + Path.DirectorySeparatorChar);
            using (SQLiteConnection connection = new SQLiteConnection("data source=|DataDirectory|RssDB.db"))
            {
                connection.Open();
                // The whole schema script runs as one command. The connection is disposed before
                // the seeding context opens.
                new SQLiteCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "RssDB.sql")), connection).ExecuteNonQuery();
            }
            using (RssDBEntities db = new RssDBEntities())
            {
                Tag news = new Tag { Name = "news" };
                Tag tech = new Tag { Name = "tech" };
                Website a = new Website { Name = "A" };
                // The same news and tech objects are shared across feeds, so tags are added once
                // each. Seeding links a1 to news and tech, a2 to news, and b1 to tech.
                a.RssFeeds.Add(new RssFeed { Title = "a1", Tags = { news, tech } });
                a.RssFeeds.Add(new RssFeed { Title = "a2", Tags = { news } });
                Website b = new Website { Name = "B" };
                b.RssFeeds.Add(new RssFeed { Title = "b1", Tags = { tech } });
                db.Websites.Add(a);
                db.Websites.Add(b);
                db.SaveChanges();
            }
        }

        private static IEnumerable<string> Titles(IEnumerable<RssFeed> feeds)
        {
            // Sorting makes the comparison independent of the store's row order.
            return feeds.Select(feed => feed.Title).OrderBy(title => title);
        }

        [Fact]
        public async Task StartListsWebsitesAndTags()
        {
            NewDatabase();
            RssDBEntities db = new RssDBEntities();
            List<Website> websites = await Task.Run(() => db.Websites.ToList());
            Assert.Equal(new[] { "A", "B" }, websites.Select(w => w.Name).OrderBy(name => name));
            Assert.Equal(new[] { "news", "tech" }, db.Tags.AsEnumerable().Select(t => t.Name).OrderBy(name => name));
        }

        [Fact]
        public void SelectedWebsiteListsItsFeedsOnly()
        {
            NewDatabase();
            RssDBEntities db = new RssDBEntities();
            // Single throws if no website, or more than one, is named A.
            Website selected_website = db.Websites.ToList().Single(w => w.Name == "A");
            // The filter on the WebsiteID key excludes B's feed b1, leaving a1 and a2.
            Assert.Equal(new[] { "a1", "a2" }, Titles(db.RssFeeds.Where(item => item.WebsiteID == selected_website.WebsiteID).ToList()));
        }

        [Fact]
        public void ClickedTagListsItsLinkedFeeds()
        {
            NewDatabase();
            RssDBEntities db = new RssDBEntities();
            Tag tag = db.Tags.First(item => item.Name == "tech");
            // The seed links tech to a1 and b1, which belong to different websites.
            Assert.Equal(new[] { "a1", "b1" }, Titles(tag.RssFeeds.ToList()));
        }

        [Fact]
        public async Task AddedWebsiteGetsStoreIdAndIsListed()
        {
            NewDatabase();
            Website site = new Website { Name = "C", Link = "http://c.example/", LogoLink = "http://c.example/logo.png" };
            RssDBEntities add_db = new RssDBEntities();
            add_db.Websites.Add(site);
            await add_db.SaveChangesAsync();

            // The new object starts with WebsiteID 0, so a nonzero value shows the key was filled
            // in on save.
            Assert.NotEqual(0, site.WebsiteID);
            // A second context reads from the database rather than from add_db's tracked objects.
            Website listed = new RssDBEntities().Websites.ToList().Single(w => w.WebsiteID == site.WebsiteID);
            Assert.Equal(("C", "http://c.example/", "http://c.example/logo.png"), (listed.Name, listed.Link, listed.LogoLink));
        }

        [Fact]
        public async Task DeletedWebsiteTakesItsFeedsAndLinksButNotTags()
        {
            NewDatabase();
            RssDBEntities db = new RssDBEntities();
            Website website = db.Websites.ToList().Single(w => w.Name == "A");
            // Both loops copy into lists first because they remove from the collections they walk.
            foreach (RssFeed feed in website.RssFeeds.ToList())
            {
                foreach (Tag t in feed.Tags.ToList())
                {
                    // Unlinking tags before removing a feed clears the link rows, while the tags
                    // themselves remain.
                    feed.Tags.Remove(t);
                }
                db.RssFeeds.Remove(feed);
            }
            db.Websites.Remove(website);
            await db.SaveChangesAsync();

            RssDBEntities after = new RssDBEntities();
            Assert.Equal(new[] { "B" }, after.Websites.Select(w => w.Name).ToList());
            Assert.Equal(new[] { "b1" }, Titles(after.RssFeeds.ToList()));
            // news was linked only to A's feeds, so it ends with no feeds, while tech keeps b1.
            Assert.Empty(after.Tags.First(t => t.Name == "news").RssFeeds);
            Assert.Equal(new[] { "b1" }, Titles(after.Tags.First(t => t.Name == "tech").RssFeeds));
        }
    }
}
