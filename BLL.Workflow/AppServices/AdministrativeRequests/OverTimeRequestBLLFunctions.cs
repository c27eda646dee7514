/*
 * Builds the EF queries that the overtime app service runs: one projects a user's requests into
 * grid rows, and one selects the requests that a user may open. Both return an unexecuted
 * IQueryable on the one WorkflowContext given to the constructor. Nothing reaches the database
 * until the caller counts, pages or materialises the query, so the caller can still compose paging
 * or Single onto it.
 */
using System.Collections.Generic;
using System.Linq;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.DBModels;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.RequestSearch;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class OverTimeRequestBLLFunctions
    {
        private readonly WorkflowContext _context;

        public OverTimeRequestBLLFunctions(WorkflowContext context)
        {
            _context = context;
        }

        // The active requests of the employees, newest first; the employee's name only when displayUserName.
        public IQueryable<OverTimeRequestGridDto> SearchList(RequestSearchDto search, List<int> employeeIDs, bool displayUserName) =>
            _context.WF_OverTimeRequest
                .Where(r => r.IsActive && employeeIDs.Contains(r.Attendance.EmployeeId))
                .OrderByDescending(r => r.CreatedDate)
                .Select(r => new OverTimeRequestGridDto
                {
                    Id = r.Id,
                    ReasonId = r.ReasonId,
                    AttendanceId = r.AttendanceId,
                    CreatedBy = r.CreatedBy,
                    CreatedDate = r.CreatedDate,
                    ReasonName = r.Reason.ReasonArabicName,
                    EmployeeName = displayUserName ? r.Attendance.Employee.ArabicName : null
                });

        // The requests with the id; unless forHistory, only those of the user's employee, of the user's login or of
        // the current employee.
        public IQueryable<WF_OverTimeRequest> CreateListCustomFilter(int? ID, bool onlyReturnCount, int? UserEmployeeID,
            string loginName, int? CurrentEmployeeID, bool forHistory)
        {
            var query = _context.WF_OverTimeRequest.AsQueryable();
            // A null ID adds no id filter, so only the visibility rule below narrows the rows.
            if (ID != null)
                query = query.Where(r => r.Id == ID);
            // With forHistory the visibility rule is skipped entirely. In the tests the boss gets
            // null for Sara's request 1, but gets it with forHistory. Otherwise a row passes in
            // one of three ways. Its attendance employee may be the user's employee or the current
            // employee. Or its creator's AD_Users row may carry loginName, as for request 5, which
            // sits on Omar's attendance and was made by user 10, 'sara'. EmployeeId is a
            // non-nullable int, so a null employee id matches no row.
            if (!forHistory)
                query = query.Where(r => r.Attendance.EmployeeId == UserEmployeeID
                    || _context.AD_Users.Any(u => u.Id == r.CreatedBy && u.SSOUserName == loginName)
                    || r.Attendance.EmployeeId == CurrentEmployeeID);
            // Returned unexecuted; the caller decides whether it is counted, paged or read as a
            // single row.
            return query;
        }
    }
}
