namespace FenteNor.Repository.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class v20SyncandAuthorizeUnit : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(v20SyncandAuthorizeUnit));
        
        string IMigrationMetadata.Id
        {
            get { return "202004020319084_v2.0 Sync and Authorize Unit"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
