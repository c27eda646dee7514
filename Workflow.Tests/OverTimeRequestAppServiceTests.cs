/*
 * Each test gets a new in-memory SQLite database, seeded in the constructor, and builds the
 * service for the user ids it wants. The list and get tests run the real EF queries against it.
 * The grid test puts in a connection that records the T-SQL batch and its parameters, then runs a
 * fixed SQLite batch whose result sets stand for SQL Server's. That lets both what is sent, parsed
 * with ScriptDom, and how the results bind be checked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BLL.BasicData.AppServices.SubSystem;
using BLL.Workflow.AppServices.AdministrativeRequests;
using DAL.Services;
using DAL.Workflow._UnitOfWork;
using DAL.Workflow.ApplicationContext;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Models.Workflow.RequestSearch;
using SST.ExtensionMethods.Paging;
using Xunit;

namespace Workflow.Tests
{
    // OverTimeRequestAppService built as the example builds it, on an in-memory SQLite database in the place of SQL Server.
    public class OverTimeRequestAppServiceTests : IDisposable
    {
        /// <summary>
        /// AD_Users ids from the seed; the boss's employee id, 3, is passed as a literal.
        /// </summary>
        private const int Sara = 10, Omar = 11, Boss = 12;
        private const int SaraEmployee = 1, OmarEmployee = 2;

        /// <summary>
        /// An in-memory SQLite database lives only while its connection is open, so one connection
        /// is opened and shared by EF, Dapper and the seed.
        /// </summary>
        private readonly SqliteConnection _database = new SqliteConnection("Data Source=:memory:");
        private readonly WorkflowContext _context;

        public OverTimeRequestAppServiceTests()
        {
            _database.Open();
            _context = new WorkflowContext(new DbContextOptionsBuilder<WorkflowContext>().UseSqlite(_database).Options);
            // Creates the schema from the EF model before the seed SQL runs on it.
            _context.Database.EnsureCreated();
            // Boss manages Sara, Sara manages Omar. Request 3 is inactive; Sara made request 5 on Omar's attendance.
            _context.Database.ExecuteSqlRaw(@"
                INSERT INTO AD_Users (Id, SSOUserName) VALUES (10, 'sara'), (11, 'omar'), (12, 'boss');
                INSERT INTO Edu_Employee (Id, RelatedUserId, ArabicName, ManagerId) VALUES (3, 12, 'Boss', NULL), (1, 10, 'Sara', 3), (2, 11, 'Omar', 1);
                INSERT INTO WF_Reasons (Id, ReasonArabicName) VALUES (1, 'Deadline');
                INSERT INTO HR_Attendance (Id, EmployeeId, CreatedBy) VALUES (1, 1, 10), (2, 2, 11);
                INSERT INTO WF_OverTimeRequest (Id, ReasonId, AttendanceId, CreatedBy, CreatedDate, IsActive) VALUES
                    (1, 1, 1, 10, '2026-12-01 08:00:00', 1), (2, 1, 1, 10, '2026-12-05 08:00:00', 1), (3, 1, 1, 10, '2026-12-06 08:00:00', 0),
                    (4, 1, 2, 11, '2026-12-07 08:00:00', 1), (5, 1, 2, 10, '2026-12-08 08:00:00', 1);");
        }

        public void Dispose()
        {
            // The context goes first, then the connection whose closing discards the database.
            _context.Dispose();
            _database.Dispose();
        }

        /// <summary>
        /// Wires the service as Program.cs does. employeeID is the SSO employee, and
        /// currentEmployeeID is the employee the user acts as. Dapper uses the shared database
        /// unless the grid test passes its recording connection.
        /// </summary>
        private OverTimeRequestAppService Service(int userID, int? employeeID, int? currentEmployeeID, DbConnection? connection = null)
        {
            var dapperRepository = new DapperRepository(connection ?? _database);
            return new OverTimeRequestAppService(userID, employeeID, currentEmployeeID, new BasicData_AD_UsersAppService(_context),
                dapperRepository, new OverTimeRequestBLLFunctions(_context), new OverTimeRequestRepository(dapperRepository),
                new UserMessagesRepository(dapperRepository), new CommonRequestsRepository(dapperRepository), new SUDBHelper(_context, userID));
        }

        [Fact]
        public async Task GetList_pages_the_employees_active_requests_newest_first()
        {
            var service = Service(Sara, SaraEmployee, SaraEmployee);

            // Sara's employee has requests 1, 2 and 3; 3 is inactive, and 4 and 5 are on Omar's
            // attendance. So newest first gives 2 then 1, and the default page size of 10 holds
            // both.
            var first = await service.GetList(new RequestSearchDto { CurrentWinosSSOUserEmployeeID = SaraEmployee });
            Assert.Equal(new[] { 2, 1 }, first.Items.Select(r => r.Id));
            Assert.Equal(2, first.TotalCount);
            Assert.Equal("Deadline", first.Items[0].ReasonName);
            // The list leaves the employee's name unset for this call.
            Assert.Null(first.Items[0].EmployeeName);

            // PageIndex 2 and PageSize 1 give Skip (2 - 1) * 1 = 1 and Take 1, which is request 1,
            // while TotalCount still counts both.
            var second = await service.GetList(new RequestSearchDto
            {
                CurrentWinosSSOUserEmployeeID = SaraEmployee,
                PageNumber = new PageNumber { PageIndex = 2, PageSize = 1 }
            });
            Assert.Equal(new[] { 1 }, second.Items.Select(r => r.Id));
            Assert.Equal((2, 2), (second.TotalCount, second.CurrentPage));

            // With no employee id the search matches no one, giving an empty page and a zero
            // count.
            var none = await service.GetList(new RequestSearchDto());
            Assert.Empty(none.Items);
            Assert.Equal(0, none.TotalCount);
        }

        [Fact]
        public void Get_shows_a_request_only_to_whom_may_see_it()
        {
            var service = Service(Sara, SaraEmployee, SaraEmployee);

            Assert.Null(service.Get(null));
            var own = service.Get(1);
            Assert.Equal((1, "Sara", "Deadline"), (own!.Id, own.EmployeeName, own.ReasonName));
            Assert.Null(service.Get(99));
            // The boss manages Sara but is not her employee, did not make request 1 and does not
            // act as her, so gets null; forHistory lifts that rule.
            Assert.Null(Service(Boss, 3, 3).Get(1));
            Assert.Equal(1, Service(Boss, 3, 3).Get(1, forHistory: true)?.Id);
        }

        [Fact]
        public void Get_lets_the_login_and_the_current_employee_see_a_request()
        {
            // Request 5 is on Omar's attendance, made by Sara's login.
            Assert.Equal(5, Service(Sara, SaraEmployee, SaraEmployee).Get(5)?.Id);
            // Request 4 is on Omar's attendance and was made by Omar's login, so Sara sees nothing
            // even though she manages Omar.
            Assert.Null(Service(Sara, SaraEmployee, SaraEmployee).Get(4));
            // Acting as Omar's employee, the boss sees Omar's request.
            Assert.Equal(4, Service(Boss, null, OmarEmployee).Get(4)?.Id);
        }

        // SQLite in the place of SQL Server for the grid: keeps the T-SQL batch and its values, and runs the given
        // SQLite batch instead, whose result sets stand for SQL Server's.
        private class RecordingConnection : SqliteConnection
        {
            /// <summary>
            /// The SQLite batch actually run in place of whatever is sent.
            /// </summary>
            private readonly string _given;

            public RecordingConnection(string given) : base("Data Source=:memory:")
            {
                _given = given;
            }

            public string Sent { get; private set; } = "";
            /// <summary>
            /// Keys drop the leading '@', so the test reads "Search" whether or not the name
            /// carried it.
            /// </summary>
            public Dictionary<string, object> SentValues { get; } = new Dictionary<string, object>();

            /// <summary>
            /// Commands made on this connection, as Dapper makes them, are recording ones.
            /// </summary>
            public override SqliteCommand CreateCommand() => new RecordingCommand(this);

            private class RecordingCommand : SqliteCommand
            {
                private readonly RecordingConnection _connection;

                public RecordingCommand(RecordingConnection connection)
                {
                    _connection = connection;
                    // Set so that the base class runs the command on this connection.
                    Connection = connection;
                }

                protected override Task<DbDataReader> ExecuteDbDataReaderAsync(CommandBehavior behavior, CancellationToken cancellationToken)
                {
                    // Recorded before the text is replaced, so Sent holds the T-SQL as the service
                    // built it.
                    _connection.Sent = CommandText;
                    foreach (SqliteParameter parameter in Parameters)
                        _connection.SentValues[parameter.ParameterName.TrimStart('@')] = parameter.Value!;
                    // The T-SQL cannot run on SQLite, so the given batch runs instead.
                    CommandText = _connection._given;
                    return base.ExecuteDbDataReaderAsync(behavior, cancellationToken);
                }
            }
        }

        /// <summary>
        /// Four result sets, in the order the service reads them: the page rows, the influence
        /// message, the last effective type per request and the schedule days per attendance.
        /// Request 1 gets type 7 and request 4 null; attendance 1 has two days and attendance 2
        /// none.
        /// </summary>
        private const string GridResultSets = @"
            select 1 Id, 1 ReasonId, 1 AttendanceId, 10 CreatedBy, '2026-12-01 08:00:00' CreatedDate, 'Deadline' ReasonName, 'Sara' EmployeeName
            union all select 4, 1, 2, 11, '2026-12-07 08:00:00', 'Deadline', 'Omar';
            select 'Counts toward attendance' Message;
            select 1 Id, 7 Value union all select 4, null;
            select 1 AttendanceId, '2026-12-01' DayDate union all select 1, '2026-12-02';";

        [Fact]
        public async Task Grid_sends_one_valid_batch_and_binds_every_result_set()
        {
            var connection = new RecordingConnection(GridResultSets);
            var service = Service(Sara, SaraEmployee, SaraEmployee, connection);

            // Parameter mixes spaces and a non-number, and SortingKey carries extra SQL. Page 2 of
            // size 5 should give offset (2 - 1) * 5 = 5.
            var result = await service.GetFilteredPagedAndSortedResultAsync(new PagingOptions
            {
                Parameter = " 3, x,5",
                SortingKey = "Id; drop table WF_Reasons",
                Search = "Sa",
                PageNumber = new PageNumber { PageIndex = 2, PageSize = 5 }
            });

            // Parsed with ScriptDom's T-SQL 160 parser; any syntax error in the sent batch fails
            // the test.
            var script = (TSqlScript)new TSql160Parser(false).Parse(new StringReader(connection.Sent), out var errors);
            Assert.Empty(errors.Select(e => e.Message));
            // Every filter holds for every row of the page: the last-effective-type check is ANDed, and compared as text.
            var page = (QuerySpecification)((SelectStatement)script.Batches[0].Statements[0]).QueryExpression;
            // An AND at the top of the WHERE means no filter can be bypassed by an OR beside it.
            var where = Assert.IsType<BooleanBinaryExpression>(page.WhereClause.SearchCondition);
            Assert.Equal(BooleanBinaryExpressionType.And, where.BinaryExpressionType);
            Assert.IsType<StringLiteral>(Assert.IsType<BooleanComparisonExpression>(where.SecondExpression).SecondExpression);
            // " 3, x,5" becomes 3 and 5: spaces are trimmed and the non-number is dropped.
            Assert.Contains("oTR.[ReasonId] IN (3,5)", connection.Sent);
            // The sort stays on CreatedDate despite SortingKey, and offset 5 matches page 2 of
            // size 5.
            Assert.Contains("order by [CreatedDate] desc offset 5 rows fetch next 5 rows only", connection.Sent);
            Assert.Contains("e.ArabicName LIKE @Search", connection.Sent);
            Assert.Contains("1 = 0 --AND ([Schedule].RequestType", connection.Sent);
            // The search text is sent as a parameter wrapped in % on both sides, so it matches
            // anywhere in a name.
            Assert.Equal("%Sa%", connection.SentValues["Search"]);
            // The key of the user message row that fills InfluenceMessage.
            Assert.Equal("Influence?", connection.SentValues["MessageKey"]);
            // CurrentPage echoes the requested PageIndex.
            Assert.Equal(2, result.CurrentPage);

            var own = result.Items.Single(r => r.Id == 1);
            var omars = result.Items.Single(r => r.Id == 4);
            // Request 1 was made by user 10, Sara, so she is its employee.
            Assert.Equal((true, false), (own.CurrentUserIsEmployee, own.CurrentUserIsManager));
            // Request 4's attendance is Omar's, and the seed's Omar is managed by Sara's employee,
            // whose RelatedUserId is 10, so she is its manager.
            Assert.Equal((false, true), (omars.CurrentUserIsEmployee, omars.CurrentUserIsManager));
            // Type 7 from the third result set makes Influence true and brings the message from
            // the second.
            Assert.Equal((true, 7, "Counts toward attendance"), (own.Influence, own.LastEffectiveType, own.InfluenceMessage));
            Assert.Equal((false, (int?)null), (omars.Influence, omars.LastEffectiveType));
            // Attendance 1 has two schedule rows; attendance 2 has none and gets an empty list.
            Assert.Equal(2, own.TeacherAttendanceSchedule!.Count);
            Assert.Empty(omars.TeacherAttendanceSchedule!);

            // The schedule query is found wherever the program was started from.
            var startedIn = Directory.GetCurrentDirectory();
            // The current directory is process-wide, so it is put back in finally even if the call
            // throws.
            Directory.SetCurrentDirectory(Path.GetTempPath());
            try
            {
                // "0" means all reasons; with no search and default paging this is the plainest
                // batch.
                await service.GetFilteredPagedAndSortedResultAsync(new PagingOptions { Parameter = "0" });
            }
            finally
            {
                Directory.SetCurrentDirectory(startedIn);
            }
            Assert.DoesNotContain("[ReasonId] IN", connection.Sent);
            Assert.DoesNotContain("@Search", connection.Sent);
            // Default paging is page 1 of 10, so the offset is 0.
            Assert.Contains("offset 0 rows fetch next 10 rows only", connection.Sent);
        }
    }
}
