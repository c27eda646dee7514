/*
 * Turns an AD_Users id into that user's SSO login name, behind the interface that the request
 * services are built with. The query reads only the one column and takes the first matching row.
 */
using System.Linq;
using BLL.BasicData._IAppServices.SubSystem;
using DAL.Workflow.ApplicationContext;

namespace BLL.BasicData._IAppServices.SubSystem
{
    public interface IBasicData_AD_UsersAppService
    {
        string GetSSOUserNameByUserID(int userID);
    }
}

namespace BLL.BasicData.AppServices.SubSystem
{
    public class BasicData_AD_UsersAppService : IBasicData_AD_UsersAppService
    {
        /// <summary>
        /// The same context the other services use, so the lookup sees the same database.
        /// </summary>
        private readonly WorkflowContext _context;

        public BasicData_AD_UsersAppService(WorkflowContext context)
        {
            _context = context;
        }

        // The user's SSO login name; null for an unknown user.
        public string GetSSOUserNameByUserID(int userID) =>
            _context.AD_Users.Where(u => u.Id == userID).Select(u => u.SSOUserName).FirstOrDefault()!;
    }
}
