using DAL.Workflow.ApplicationContext;
using DAL.Workflow.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    public partial class FingerAreaProjectTables : Migration
    {
        /// <summary>
        /// Up changes no schema, but applying the migration still records its id in the migrations
        /// history table.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {

        }
    }
}
