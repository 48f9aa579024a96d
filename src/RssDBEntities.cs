/*
 * Entity Framework context over the feed, tag and website tables. It is configured by the
 * connection string named RssDBEntities.
 */
namespace EntityFrameworkSample
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class RssDBEntities : DbContext
    {
        public RssDBEntities()
            : base("name=RssDBEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here rules out Code First model building, so the model must come from the
            // mapping the connection string names.
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<RssFeed> RssFeeds { get; set; }
        public virtual DbSet<Tag> Tags { get; set; }
        public virtual DbSet<Website> Websites { get; set; }
    }
}
