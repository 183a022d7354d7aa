#pragma warning disable 1591

namespace FenteNor.Repository.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class _21ShapefileandVersioning : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(_21ShapefileandVersioning));
        
        string IMigrationMetadata.Id
        {
            get { return "202102122212118_2.1 Shapefile and Versioning"; }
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
