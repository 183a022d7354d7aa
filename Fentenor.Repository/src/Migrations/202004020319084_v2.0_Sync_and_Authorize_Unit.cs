/*
 * Defines an Entity Framework 6 code-first migration that creates three tables (pilots, unit
 * aircraft logs and unit unlock history) and adds or relaxes columns on existing tables. The
 * migrations runner calls Up to apply it and Down to revert it, and pairs this class with its
 * metadata partial for the migration Id and target model. Down performs the inverse of each Up
 * step in reverse order.
 */
namespace FenteNor.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class v20SyncandAuthorizeUnit : DbMigration
    {
        public override void Up()
        {
            // Each new table declares only a Guid primary key; Id-valued columns such as
            // CompanyId, UnitId and AircraftId are plain Guid columns with no foreign key
            // constraint created here.
            CreateTable(
                "dbo.Pilots",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        Number = c.Int(nullable: false),
                        CreatedTime = c.DateTime(nullable: false),
                        CreatedBy = c.String(),
                        ModifiedTime = c.DateTime(nullable: false),
                        ModifiedBy = c.String(),
                        CompanyId = c.Guid(nullable: false),
                        Name = c.String(nullable: false, maxLength: 256),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.UnitAircraftLogs",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        Number = c.Int(nullable: false),
                        CreatedTime = c.DateTime(nullable: false),
                        CreatedBy = c.String(),
                        ModifiedTime = c.DateTime(nullable: false),
                        ModifiedBy = c.String(),
                        AircraftId = c.Guid(nullable: false),
                        UnitId = c.Guid(nullable: false),
                        FileData = c.Binary(),
                        Color = c.String(nullable: false, maxLength: 256),
                        UnitAclogNote = c.String(),
                        LogDateTime = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // UnlockedTime and LockedTime are the only nullable date columns in this migration, so
            // a history row can exist before either time is set.
            CreateTable(
                "dbo.UnitUnlockHistories",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        CompanyUnlockId = c.Guid(nullable: false),
                        UnitId = c.Guid(nullable: false),
                        Number = c.Int(nullable: false),
                        CompanyId = c.Guid(nullable: false),
                        UnlockedTime = c.DateTime(),
                        LockedTime = c.DateTime(),
                        CreatedTime = c.DateTime(nullable: false),
                        CreatedBy = c.String(),
                        ModifiedTime = c.DateTime(nullable: false),
                        ModifiedBy = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // These columns are added to tables that may already hold rows, so non-nullable
            // columns such as PilotId, IsJobDataCompleted and UserType must receive a value for
            // those rows.
            AddColumn("dbo.Aircraft", "PilotId", c => c.Guid(nullable: false));
            AddColumn("dbo.Jobs", "JobData1", c => c.String());
            AddColumn("dbo.Jobs", "IsJobDataCompleted", c => c.Boolean(nullable: false));
            AddColumn("dbo.CompanyUsers", "UserType", c => c.Int(nullable: false));
            // PIN holds at most 4 characters and stays nullable.
            AddColumn("dbo.CompanyUnlocks", "PIN", c => c.String(maxLength: 4));
            // Dropping the nullable: false setting makes AuthorizeCode optional while keeping its
            // 256-character limit.
            AlterColumn("dbo.Aircraft", "AuthorizeCode", c => c.String(maxLength: 256));
        }
        
        public override void Down()
        {
            // Restoring NOT NULL only succeeds if every Aircraft row has an AuthorizeCode value at
            // that point.
            AlterColumn("dbo.Aircraft", "AuthorizeCode", c => c.String(nullable: false, maxLength: 256));
            DropColumn("dbo.CompanyUnlocks", "PIN");
            DropColumn("dbo.CompanyUsers", "UserType");
            DropColumn("dbo.Jobs", "IsJobDataCompleted");
            DropColumn("dbo.Jobs", "JobData1");
            DropColumn("dbo.Aircraft", "PilotId");
            // Tables are dropped last, mirroring Up, where they were created first.
            DropTable("dbo.UnitUnlockHistories");
            DropTable("dbo.UnitAircraftLogs");
            DropTable("dbo.Pilots");
        }
    }
}
