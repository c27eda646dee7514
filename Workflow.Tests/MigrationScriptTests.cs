/*
 * Checks the SQL that EF's migrator writes between the empty database and the
 * updateJobOfferRequest migration, in both directions, by searching the script text. Script builds
 * the context through the design-time factory, so the output is SQL Server syntax with bracketed
 * names. GenerateScript only produces text and needs no reachable server. The up script replaces
 * the Id-based foreign key on JobOfferRequests with nullable WorkflowBaseId columns, indexes and
 * keys on two tables. The down script reverses that.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Migrations.Workflow.Migrations;
using Xunit;

namespace Workflow.Tests
{
    // The scripts as "dotnet ef migrations script" makes them: the design-time factory's context on
    // SQL Server, its migrator, no connection.
    public class MigrationScriptTests
    {
        /// <summary>
        /// The migration id as stored in the history table; the tests use it both as a script
        /// endpoint and to find the history insert and delete.
        /// </summary>
        private const string UpdateJobOfferRequest = "20230731122602_updateJobOfferRequest";

        private static string Script(string from, string to)
        {
            using var context = new WorkflowContextFactory().CreateDbContext(new string[0]);
            // When from is later than to, the migrator writes the down script.
            return context.GetService<IMigrator>().GenerateScript(from, to);
        }

        [Fact]
        public void Up_adds_the_WorkflowBaseId_links()
        {
            // Migration.InitialDatabase stands for the state before any migration.
            var script = Script(Migration.InitialDatabase, UpdateJobOfferRequest);

            Assert.Contains("ALTER TABLE [JobOfferRequests] DROP CONSTRAINT [FK_JobOfferRequests_WorkflowBases_Id]", script);
            Assert.Contains("ALTER TABLE [JobOfferRequests] ADD [WorkflowBaseId] int NULL", script);
            Assert.Contains("ALTER TABLE [ExpressChecks] ADD [WorkflowBaseId] int NULL", script);
            Assert.Contains("CREATE INDEX [IX_JobOfferRequests_WorkflowBaseId]", script);
            Assert.Contains("CREATE INDEX [IX_ExpressChecks_WorkflowBaseId]", script);
            Assert.Contains("ADD CONSTRAINT [FK_ExpressChecks_WorkflowBases_WorkflowBaseId] FOREIGN KEY ([WorkflowBaseId]) REFERENCES [WorkflowBases] ([Id])", script);
            Assert.Contains("ADD CONSTRAINT [FK_JobOfferRequests_WorkflowBases_WorkflowBaseId] FOREIGN KEY ([WorkflowBaseId]) REFERENCES [WorkflowBases] ([Id])", script);
            // The up script ends by recording the migration in the history table.
            Assert.Contains($"VALUES (N'{UpdateJobOfferRequest}'", script);
        }

        [Fact]
        public void Down_drops_the_links_and_restores_the_Id_key()
        {
            var script = Script(UpdateJobOfferRequest, Migration.InitialDatabase);

            Assert.Contains("DROP CONSTRAINT [FK_ExpressChecks_WorkflowBases_WorkflowBaseId]", script);
            Assert.Contains("DROP CONSTRAINT [FK_JobOfferRequests_WorkflowBases_WorkflowBaseId]", script);
            Assert.Contains("DROP INDEX [IX_JobOfferRequests_WorkflowBaseId] ON [JobOfferRequests]", script);
            Assert.Contains("DROP INDEX [IX_ExpressChecks_WorkflowBaseId] ON [ExpressChecks]", script);
            Assert.Contains("ALTER TABLE [JobOfferRequests] DROP COLUMN [WorkflowBaseId]", script);
            Assert.Contains("ALTER TABLE [ExpressChecks] DROP COLUMN [WorkflowBaseId]", script);
            // The Id foreign key must come back only after the columns are dropped. IndexOf gives
            // -1 for missing text, so a missing ADD CONSTRAINT fails here too.
            Assert.True(script.IndexOf("ADD CONSTRAINT [FK_JobOfferRequests_WorkflowBases_Id] FOREIGN KEY ([Id])") > script.IndexOf("DROP COLUMN"));
            // The down script removes the migration's history row.
            Assert.Contains($"WHERE [MigrationId] = N'{UpdateJobOfferRequest}'", script);
        }
    }
}
