/*
 * Entity for one feed. It belongs to one website through WebsiteID and shares a many-to-many link
 * with tags.
 */
namespace EntityFrameworkSample
{
    using System;
    using System.Collections.Generic;
    
    public partial class RssFeed
    {
        public RssFeed()
        {
            // Starts with an empty set, so tags can be added to a new feed without a null check.
            this.Tags = new HashSet<Tag>();
        }
    
        public int RssFeedID { get; set; }
        public string Title { get; set; }
        public string Link { get; set; }
        public int WebsiteID { get; set; }
        /// <summary>
        /// Optional. Nothing shown here uses it.
        /// </summary>
        public Nullable<int> CategoryID { get; set; }
        public string Description { get; set; }
    
        public virtual Website Website { get; set; }
        public virtual ICollection<Tag> Tags { get; set; }
    }
}
