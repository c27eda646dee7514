/*
 * Changes how JobOfferRequests rows point at WorkflowBases. Up drops the key that tied
 * JobOfferRequests.Id to WorkflowBases.Id, then gives both JobOfferRequests and ExpressChecks a
 * nullable WorkflowBaseId column, each with an index and a restricting foreign key. Down undoes
 * these steps in reverse order and restores the key on Id.
 */
using System;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    public partial class updateJobOfferRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The key on Id is dropped first, so the Id column is no longer bound to WorkflowBases
            // when it is restated below.
            migrationBuilder.DropForeignKey(
                name: "FK_JobOfferRequests_WorkflowBases_Id",
                table: "JobOfferRequests");

            migrationBuilder.AlterColumn<Guid>(
                name: "Id",
                table: "JobOfferRequests",
                type: "uniqueidentifier",
                nullable: false,
                oldClrType: typeof(Guid),
                oldType: "uniqueidentifier");

            // The column is nullable, so rows already in the table get NULL and stay unlinked
            // until a value is set. The uint property is stored as int to match WorkflowBases.Id.
            migrationBuilder.AddColumn<uint>(
                name: "WorkflowBaseId",
                table: "JobOfferRequests",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<uint>(
                name: "WorkflowBaseId",
                table: "ExpressChecks",
                type: "int",
                nullable: true);

            // These indexes support lookups by parent. They are created before the foreign keys
            // that use the same column.
            migrationBuilder.CreateIndex(
                name: "IX_JobOfferRequests_WorkflowBaseId",
                table: "JobOfferRequests",
                column: "WorkflowBaseId");

            migrationBuilder.CreateIndex(
                name: "IX_ExpressChecks_WorkflowBaseId",
                table: "ExpressChecks",
                column: "WorkflowBaseId");

            // Restrict means deleting a WorkflowBases row fails while any ExpressChecks or
            // JobOfferRequests row still references it.
            migrationBuilder.AddForeignKey(
                name: "FK_ExpressChecks_WorkflowBases_WorkflowBaseId",
                table: "ExpressChecks",
                column: "WorkflowBaseId",
                principalTable: "WorkflowBases",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_JobOfferRequests_WorkflowBases_WorkflowBaseId",
                table: "JobOfferRequests",
                column: "WorkflowBaseId",
                principalTable: "WorkflowBases",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The keys are dropped before the indexes and columns because SQL Server will not drop
            // a column that a constraint or index still uses.
            migrationBuilder.DropForeignKey(
                name: "FK_ExpressChecks_WorkflowBases_WorkflowBaseId",
                table: "ExpressChecks");

            migrationBuilder.DropForeignKey(
                name: "FK_JobOfferRequests_WorkflowBases_WorkflowBaseId",
                table: "JobOfferRequests");

            migrationBuilder.DropIndex(
                name: "IX_JobOfferRequests_WorkflowBaseId",
                table: "JobOfferRequests");

            migrationBuilder.DropIndex(
                name: "IX_ExpressChecks_WorkflowBaseId",
                table: "ExpressChecks");

            migrationBuilder.DropColumn(
                name: "WorkflowBaseId",
                table: "JobOfferRequests");

            migrationBuilder.DropColumn(
                name: "WorkflowBaseId",
                table: "ExpressChecks");

            migrationBuilder.AlterColumn<Guid>(
                name: "Id",
                table: "JobOfferRequests",
                type: "uniqueidentifier",
                nullable: false,
                oldClrType: typeof(Guid),
                oldType: "uniqueidentifier");

            // Restores the key from JobOfferRequests.Id to WorkflowBases.Id once the new columns
            // are gone.
            migrationBuilder.AddForeignKey(
                name: "FK_JobOfferRequests_WorkflowBases_Id",
                table: "JobOfferRequests",
                column: "Id",
                principalTable: "WorkflowBases",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
