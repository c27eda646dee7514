using BLL.BasicData._IAppServices.SubSystem;
using DAL.Services;

namespace BLL.Workflow.AppServices
{
    // The base of the request app services: the signed-in user, as the caller gives it, and the shared services.
    public abstract class WFCommonRequestFunctions
    {
        protected WFCommonRequestFunctions(int userID, int? sSOUserID, int? currentEmployeeID,
            IBasicData_AD_UsersAppService basicData_AD_UsersAppService, DapperRepository dapperRepository)
        {
            UserID = userID;
            SSOUserID = sSOUserID;
            CurrentEmployeeID = currentEmployeeID;
            BasicData_AD_UsersAppService = basicData_AD_UsersAppService;
            DapperRepository = dapperRepository;
        }

        // The signed-in user's AD_Users id.
        protected int UserID { get; }
        // The employee id that the SSO sign-in carries.
        protected int? SSOUserID { get; }
        // The employee that the user acts as now.
        protected int? CurrentEmployeeID { get; }
        protected IBasicData_AD_UsersAppService BasicData_AD_UsersAppService { get; }
        protected DapperRepository DapperRepository { get; }
    }
}
