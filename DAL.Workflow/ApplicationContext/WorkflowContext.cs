using DAL.Workflow.DBModels;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    // The workflow database. Its tables keep the names that the SQL of the app services uses.
    public class WorkflowContext : DbContext
    {
        public WorkflowContext(DbContextOptions<WorkflowContext> options) : base(options)
        {
        }

        public DbSet<WF_OverTimeRequest> WF_OverTimeRequest { get; set; } = null!;
        public DbSet<HR_Attendance> HR_Attendance { get; set; } = null!;
        public DbSet<Edu_Employee> Edu_Employee { get; set; } = null!;
        public DbSet<WF_Reasons> WF_Reasons { get; set; } = null!;
        public DbSet<AD_Users> AD_Users { get; set; } = null!;
    }
}
