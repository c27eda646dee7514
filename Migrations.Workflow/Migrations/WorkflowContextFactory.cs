using System;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;

namespace Migrations.Workflow.Migrations
{
    // What dotnet-ef calls to make WorkflowContext on SQL Server. Making a script does not connect;
    // the setting WORKFLOW_CONNECTION names the database that "database update" would use.
    public class WorkflowContextFactory : IDesignTimeDbContextFactory<WorkflowContext>
    {
        public WorkflowContext CreateDbContext(string[] args)
        {
            var connection = Environment.GetEnvironmentVariable("WORKFLOW_CONNECTION")
                ?? "Server=localhost;Database=Workflow;Trusted_Connection=True;TrustServerCertificate=True";
            var options = new DbContextOptionsBuilder<WorkflowContext>()
                .UseSqlServer(connection, sql => sql.MigrationsAssembly("Migrations.Workflow"))
                .Options;
            return new WorkflowContext(options);
        }
    }
}
