/*
 * Entity Framework context that takes its connection and model from the configuration entry named
 * Database1Entities2, not from the entity classes, because OnModelCreating throws.
 */
namespace Ralleria.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public class Database1Entities2 : DbContext
    {
        public Database1Entities2()
            : base("name=Database1Entities2")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }

        public DbSet<Admin> Admins { get; set; }
        public DbSet<Quiz> Quizs { get; set; }
        public DbSet<Student> Students { get; set; }
    }
}
