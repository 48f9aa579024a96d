namespace EntityFrameworkSample
{
    using System.Data.Entity;
    using System.Data.SQLite;
    using System.Data.SQLite.EF6;

    /// <summary>
    /// Registers the SQLite ADO.NET factories in code, since .NET reads no system.data section from
    /// the application configuration. EF finds this class in the context's assembly.
    /// </summary>
    public class RssDBConfiguration : DbConfiguration
    {
        public RssDBConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
        }
    }
}
