using DAL.Workflow.ApplicationContext;
using DAL.Workflow.DBModels;
using DAL.Workflow.DBModels.ConstUtils;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    public partial class FingerAreaProjectTables : Migration
    {
    }
}
