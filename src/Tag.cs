/*
 * A named tag that can apply to many feeds. It is the other side of RssFeed.Tags.
 */
namespace EntityFrameworkSample
{
    using System.Collections.Generic;
    
    public partial class Tag
    {
        public Tag()
        {
            this.RssFeeds = new HashSet<RssFeed>();
        }
    
        public int TagID { get; set; }
        public string Name { get; set; }
    
        public virtual ICollection<RssFeed> RssFeeds { get; set; }
    }
}
