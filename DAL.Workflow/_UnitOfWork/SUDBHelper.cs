using System.Linq;
using System.Threading.Tasks;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow._UnitOfWork
{
    // Checks of the signed-in user against a request. The requests that reach it are overtime requests.
    public class SUDBHelper
    {
        private readonly WorkflowContext _context;
        private readonly int _userID;

        public SUDBHelper(WorkflowContext context, int userID)
        {
            _context = context;
            _userID = userID;
        }

        // Whether the signed-in user is the manager of the request's employee.
        public Task<bool> FoundCurrentUserIfManagerByRelatedRequestAsync(int tableID, int requestID) =>
            _context.WF_OverTimeRequest.AnyAsync(r => r.Id == requestID && r.Attendance.Employee.Manager!.RelatedUserId == _userID);

        // Whether the signed-in user made the request.
        public Task<bool> CheckingCurrentUserIfEmployeeAsync(int tableID, long createdBy) =>
            Task.FromResult(createdBy == _userID);
    }
}
