// The start of the BLL part: builds OverTimeRequestAppService as the program does, signed in as the user on the
// command line, runs one job and prints what it returns as JSON.
//   dotnet run --project Example -- <userId> list [page] | get <requestId> [history] | grid [reasonIds] [search]
// Settings: WORKFLOW_PROVIDER, Sqlite (default) or SqlServer; WORKFLOW_CONNECTION, the connection string
// (default: Data Source=workflow.db). A new SQLite file gets the schema of the EF model.
using System;
using System.Data.Common;
using System.Linq;
using System.Text.Json;
using BLL.BasicData.AppServices.SubSystem;
using BLL.Workflow.AppServices.AdministrativeRequests;
using DAL.Services;
using DAL.Workflow._UnitOfWork;
using DAL.Workflow.ApplicationContext;
using Microsoft.Data.SqlClient;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Models.Workflow.RequestSearch;
using SST.ExtensionMethods.Paging;

if (args.Length < 2)
{
    Console.Error.WriteLine("usage: <userId> list [page] | get <requestId> [history] | grid [reasonIds] [search]");
    return 2;
}

var sqlServer = string.Equals(Environment.GetEnvironmentVariable("WORKFLOW_PROVIDER"), "SqlServer", StringComparison.OrdinalIgnoreCase);
var connectionString = Environment.GetEnvironmentVariable("WORKFLOW_CONNECTION") ?? "Data Source=workflow.db";
DbConnection connection = sqlServer ? new SqlConnection(connectionString) : new SqliteConnection(connectionString);
var options = new DbContextOptionsBuilder<WorkflowContext>();
if (sqlServer)
    options.UseSqlServer(connection);
else
    options.UseSqlite(connection);
using var context = new WorkflowContext(options.Options);
if (!sqlServer)
    context.Database.EnsureCreated();

var userID = int.Parse(args[0]);
// The employee that the user signs in as.
var employeeID = context.Edu_Employee.Where(e => e.RelatedUserId == userID).Select(e => (int?)e.Id).FirstOrDefault();
var dapperRepository = new DapperRepository(connection);
var service = new OverTimeRequestAppService(userID, employeeID, employeeID, new BasicData_AD_UsersAppService(context),
    dapperRepository, new OverTimeRequestBLLFunctions(context), new OverTimeRequestRepository(dapperRepository),
    new UserMessagesRepository(dapperRepository), new CommonRequestsRepository(dapperRepository), new SUDBHelper(context, userID));

object? result;
switch (args[1])
{
    case "list":
        var search = new RequestSearchDto { CurrentWinosSSOUserEmployeeID = employeeID };
        search.PageNumber.PageIndex = args.Length > 2 ? int.Parse(args[2]) : 1;
        result = await service.GetList(search);
        break;
    case "get" when args.Length > 2:
        result = service.Get(int.Parse(args[2]), args.Length > 3 && args[3] == "history");
        break;
    case "grid" when sqlServer:
        result = await service.GetFilteredPagedAndSortedResultAsync(new PagingOptions
        {
            Parameter = args.Length > 2 ? args[2] : null,
            Search = args.Length > 3 ? args[3] : null
        });
        break;
    case "grid":
        Console.Error.WriteLine("grid sends its T-SQL batch to SQL Server: set WORKFLOW_PROVIDER=SqlServer and WORKFLOW_CONNECTION");
        return 1;
    default:
        Console.Error.WriteLine($"unknown job: {args[1]}");
        return 2;
}
Console.WriteLine(JsonSerializer.Serialize(result, new JsonSerializerOptions { WriteIndented = true }));
return 0;
