/*
 * Entity Framework context that exposes each table as a DbSet for the rest of the application. For
 * example, Commands.GetPropertyValue reads UserProfiles through it.
 */
namespace GymNote.DAL
{
    using System.Data.Entity;
    
    
    public class DB : DbContext
    {
        /// <summary>
        /// Reads its connection string from the config entry named DB. On first use of the model,
        /// it migrates the database to the latest migration in Migrations.Configuration.
        /// </summary>
        public DB()
            : base("name=DB")
        {
            Database.SetInitializer<DB>(new MigrateDatabaseToLatestVersion<DB,  Migrations.Configuration>());
        }
    
        public virtual DbSet<AccessProfile> AccessProfiles { get; set; }
        public virtual DbSet<AccessProfileDetail> AccessProfileDetails { get; set; }
        public virtual DbSet<Account> Accounts { get; set; }
        public virtual DbSet<Attendance> Attendances { get; set; }
        public virtual DbSet<CashNote> CashNotes { get; set; }
        public virtual DbSet<Category> Categories { get; set; }
        public virtual DbSet<CompanyInfo> CompanyInfoes { get; set; }
        public virtual DbSet<CustomerAndVendor> CustomersAndVendor { get; set; }
        public virtual DbSet<Emp> Emps { get; set; }
        public virtual DbSet<InvoiceDetail> InvoiceDetails { get; set; }
        public virtual DbSet<InvoiceHeader> InvoiceHeaders { get; set; }
        public virtual DbSet<Journal> Journals { get; set; }
        public virtual DbSet<PaymentDit> PaymentDits { get; set; }
        public virtual DbSet<Product> Products { get; set; }
        public virtual DbSet<ProductUnit> ProductUnits { get; set; }
        /// <summary>
        /// GetPropertyValue reads rows here and expects at most one row per UserID and
        /// PropertyName.
        /// </summary>
        public virtual DbSet<UserProfile> UserProfiles { get; set; }
        public virtual DbSet<User> Users { get; set; }
        public virtual DbSet<UserLog> UserLogs { get; set; }
        public virtual DbSet<Unit> Units { get; set; }
        public virtual DbSet<StoreLog> StoreLogs { get; set; }
        public virtual DbSet<Bank> Banks { get; set; }
        public virtual DbSet<Branch> Branches { get; set; }
        public virtual DbSet<Drawer> Drawers { get; set; }
        public virtual DbSet<CustomerPart> CustomerParts { get; set; }
        public virtual DbSet<EmpAttendHeader> EmpAttendHeaders { get; set; }
        public virtual DbSet<PayType> PayTypes { get; set; }
        public virtual DbSet<Expanse> Expanses { get; set; }
        public virtual DbSet<CustomerReg> CustomerRegs { get; set; }
    
        /// <summary>
        /// Left empty, so keys, table names and required columns come only from EF conventions and
        /// the [Table] and [Required] attributes on the entities. By convention, the ID properties
        /// become keys.
        /// </summary>
        protected override void OnModelCreating(System.Data.Entity.DbModelBuilder modelBuilder)
        {
        }
    
    }
}
