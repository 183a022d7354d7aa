/*
 * Defines an Entity Framework schema migration. Up creates a ProductVersions table keyed by
 * ProductName, adds JobData2 to Jobs and DealerId to Companies, and makes Companies.Name required.
 * Down undoes these steps in reverse order.
 */
namespace FenteNor.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class _21ShapefileandVersioning : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.ProductVersions",
                c => new
                    {
                        ProductName = c.String(nullable: false, maxLength: 128),
                        ProductVersion = c.String(),
                        MinAllowedVersion = c.String(),
                        VersionData = c.Binary(),
                        CreatedTicks = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.ProductName);
            
            AddColumn("dbo.Jobs", "JobData2", c => c.String());
            AddColumn("dbo.Companies", "DealerId", c => c.Guid(nullable: false));
            // Making Name non-nullable fails while any existing Companies row holds a null Name.
            AlterColumn("dbo.Companies", "Name", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            // Reverting Name to an optional string comes first, mirroring the last step of Up.
            AlterColumn("dbo.Companies", "Name", c => c.String());
            DropColumn("dbo.Companies", "DealerId");
            DropColumn("dbo.Jobs", "JobData2");
            DropTable("dbo.ProductVersions");
        }
    }
}
