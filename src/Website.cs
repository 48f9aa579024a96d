/*
 * A site with a name, link and logo link. Its feeds point back to it through RssFeed.WebsiteID.
 */
namespace EntityFrameworkSample
{
    using System.Collections.Generic;
    
    public partial class Website
    {
        public Website()
        {
            // Starts empty, so a new website has no feeds until some are added.
            this.RssFeeds = new HashSet<RssFeed>();
        }
    
        public int WebsiteID { get; set; }
        public string Name { get; set; }
        public string LogoLink { get; set; }
        public string Link { get; set; }
    
        public virtual ICollection<RssFeed> RssFeeds { get; set; }
    }
}
