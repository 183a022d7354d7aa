namespace FenteNor.Repository.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class InitialCreation : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(InitialCreation));
        
        string IMigrationMetadata.Id
        {
            get { return "201909140400507_InitialCreation"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.AircraftJobs",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        JobNumber = c.Int(nullable: false),
                        StartDate = c.DateTime(nullable: false),
                        Notes = c.String(),
                        CompleteDate = c.DateTime(nullable: false),
                        LogFile = c.String(),
                        AssignedToUser_Id = c.Guid(nullable: false),
                        Completed = c.Boolean(nullable: false),
                        AirCraft_Id = c.Guid(),
                        Job_Id = c.Guid(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Aircraft", t => t.AirCraft_Id)
                .ForeignKey("dbo.Jobs", t => t.Job_Id)
                .Index(t => t.AirCraft_Id)
                .Index(t => t.Job_Id);
            
            CreateTable(
                "dbo.Aircraft",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        BadgeNumber = c.Int(nullable: false),
                        AircraftDate = c.DateTime(nullable: false),
                        AdmiralName = c.String(),
                        AircraftDetailsDate = c.DateTime(nullable: false),
                        BaseModel = c.String(),
                        CreatedByUser_Id = c.Guid(nullable: false),
                        SpecialModel = c.String(nullable: false, maxLength: 256),
                        LicenseKey = c.String(nullable: false, maxLength: 256),
                        AircraftRegText = c.String(nullable: false, maxLength: 256),
                        DeviceID = c.String(),
                        SortCode = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.Jobs",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        JobNumber = c.Int(nullable: false),
                        JobDate = c.DateTime(nullable: false),
                        ClientName = c.String(),
                        CompleteDate = c.DateTime(nullable: false),
                        Notes = c.String(),
                        CreatedByUser_Id = c.Guid(nullable: false),
                        ConfigName = c.String(nullable: false, maxLength: 256),
                        RateFn = c.String(maxLength: 512),
                        JobSize = c.Int(nullable: false),
                        PP1FileName = c.String(maxLength: 512),
                        SortCode = c.Int(nullable: false),
                        LogFile = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.AircraftLogs",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        BadgeNumber = c.Int(nullable: false),
                        AircraftDate = c.DateTime(nullable: false),
                        Admiral = c.String(),
                        LastUpdateDate = c.DateTime(nullable: false),
                        AdmiralVersion = c.String(),
                        CreatedByUser_Id = c.Guid(nullable: false),
                        LogFile = c.Binary(),
                        LogFilename = c.String(nullable: false, maxLength: 256),
                        ErrorList = c.String(),
                        CreateDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.Companies",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        CompanyCode = c.Int(nullable: false),
                        CompanyDate = c.DateTime(nullable: false),
                        CompanyName = c.String(),
                        LastUpdateDate = c.DateTime(nullable: false),
                        Address1 = c.String(),
                        Address2 = c.String(),
                        Phone = c.String(),
                        Email = c.String(),
                        UnlockCount = c.Int(nullable: false),
                        Notes = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.CompanyUsers",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        UserCode = c.Int(nullable: false),
                        UserDate = c.DateTime(nullable: false),
                        FirstName = c.String(),
                        LastUpdateDate = c.DateTime(nullable: false),
                        LastName = c.String(),
                        CompanyId = c.Guid(nullable: false),
                        EmailAddress = c.String(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Companies", t => t.CompanyId, cascadeDelete: true)
                .Index(t => t.CompanyId);
            
            CreateTable(
                "dbo.CompanyUnlocks",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        UnlockCode = c.Int(nullable: false),
                        UnlockDate = c.DateTime(nullable: false),
                        Description = c.String(),
                        LastUpdateDate = c.DateTime(nullable: false),
                        Notes = c.String(),
                        CompanyId = c.Guid(nullable: false),
                        Status = c.Int(nullable: false),
                        UnlockType = c.Int(nullable: false),
                        ExpiryDate = c.DateTime(nullable: false),
                        UnlockKey = c.String(maxLength: 512),
                        SerialNumber = c.String(maxLength: 256),
                        Unit_Id = c.Guid(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Units", t => t.Unit_Id)
                .Index(t => t.Unit_Id);
            
            CreateTable(
                "dbo.Units",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        UnitCode = c.Int(nullable: false),
                        UnitDate = c.DateTime(nullable: false),
                        UnitName = c.String(),
                        LastUpdateDate = c.DateTime(nullable: false),
                        Title = c.String(),
                        Type_Id = c.Int(nullable: false),
                        SerialNumber = c.String(nullable: false, maxLength: 256),
                        LastSyncDate = c.DateTime(nullable: false),
                        Company_Id = c.Guid(nullable: false),
                        AssignedTo_Id = c.Guid(nullable: false),
                        Notes = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.ErrorLogs",
                c => new
                    {
                        ErrorLogId = c.Guid(nullable: false),
                        UserID = c.String(),
                        MessageClient = c.String(),
                        MessageError = c.String(),
                        StackTrace = c.String(),
                        ErrorDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.ErrorLogId);
            
            CreateTable(
                "dbo.UnitTypes",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TypeCode = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 256),
                        CreateDate = c.DateTime(nullable: false),
                        Description = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.UnlockTypes",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TypeCode = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 256),
                        CreateDate = c.DateTime(nullable: false),
                        Description = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.CompanyUnlocks", "Unit_Id", "dbo.Units");
            DropForeignKey("dbo.CompanyUsers", "CompanyId", "dbo.Companies");
            DropForeignKey("dbo.AircraftJobs", "Job_Id", "dbo.Jobs");
            DropForeignKey("dbo.AircraftJobs", "AirCraft_Id", "dbo.Aircraft");
            DropIndex("dbo.CompanyUnlocks", new[] { "Unit_Id" });
            DropIndex("dbo.CompanyUsers", new[] { "CompanyId" });
            DropIndex("dbo.AircraftJobs", new[] { "Job_Id" });
            DropIndex("dbo.AircraftJobs", new[] { "AirCraft_Id" });
            DropTable("dbo.UnlockTypes");
            DropTable("dbo.UnitTypes");
            DropTable("dbo.ErrorLogs");
            DropTable("dbo.Units");
            DropTable("dbo.CompanyUnlocks");
            DropTable("dbo.CompanyUsers");
            DropTable("dbo.Companies");
            DropTable("dbo.AircraftLogs");
            DropTable("dbo.Jobs");
            DropTable("dbo.Aircraft");
            DropTable("dbo.AircraftJobs");
        }
    }
}
