/*
 * Serves overtime requests in the workflow by listing them as paged grid rows for the searching
 * user's employee and by loading a single request's details. Both paths hand the filtering to the
 * injected OverTimeRequestBLLFunctions. The constructor forwards the caller's user, SSO user and
 * employee IDs and the shared services to the WFCommonRequestFunctions base. Get first builds a
 * filtered query from those identities and then projects its first match into a view model.
 */
using BLL.BasicData._IAppServices.SubSystem;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Services;
using DAL.Workflow._UnitOfWork;
using DAL.Workflow.DBModels;
using Microsoft.EntityFrameworkCore;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.RequestSearch;
using SST.ExtensionMethods;
using SST.ExtensionMethods.EntityFramework.Extensions;
using SST.ExtensionMethods.Paging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public partial class OverTimeRequestAppService : WFCommonRequestFunctions, IOverTimeRequestAppService, ILogData, ISendMailData
    {
        private readonly OverTimeRequestBLLFunctions OverTimeRequestBLLFunctions;
        private readonly OverTimeRequestRepository _OverTimeRequestRepository;
        private readonly UserMessagesRepository _UserMessagesRepository;
        private readonly CommonRequestsRepository _CommonRequestsRepository;
        private readonly SUDBHelper _SUDBHelper;

        public OverTimeRequestAppService(int userID, int? sSOUserID, int? currentEmployeeID,
            IBasicData_AD_UsersAppService basicData_AD_UsersAppService, DapperRepository dapperRepository,
            OverTimeRequestBLLFunctions overTimeRequestBLLFunctions, OverTimeRequestRepository overTimeRequestRepository,
            UserMessagesRepository userMessagesRepository, CommonRequestsRepository commonRequestsRepository, SUDBHelper sUDBHelper)
            : base(userID, sSOUserID, currentEmployeeID, basicData_AD_UsersAppService, dapperRepository)
        {
            OverTimeRequestBLLFunctions = overTimeRequestBLLFunctions;
            _OverTimeRequestRepository = overTimeRequestRepository;
            _UserMessagesRepository = userMessagesRepository;
            _CommonRequestsRepository = commonRequestsRepository;
            _SUDBHelper = sUDBHelper;
        }

        /// <summary>
        /// Projects the filtered query and takes its first row, so the result is null when nothing
        /// matches. The reason and employee names are read through the entity's Reason and
        /// Attendance.Employee navigation properties.
        /// </summary>
        private OverTimeRequestViewModel? CreateRequestLocalDto(IQueryable<WF_OverTimeRequest> custom) =>
            custom.Select(r => new OverTimeRequestViewModel
            {
                Id = r.Id,
                ReasonId = r.ReasonId,
                ReasonName = r.Reason.ReasonArabicName,
                AttendanceId = r.AttendanceId,
                EmployeeName = r.Attendance.Employee.ArabicName,
                CreatedBy = r.CreatedBy,
                CreatedDate = r.CreatedDate
            }).FirstOrDefault();

        public async Task<PagingResult<OverTimeRequestGridDto>> GetList(RequestSearchDto search)
        {
            // Without an SSO user employee ID the list holds a single 0 instead of being empty.
            // For example, no value gives {0} and a value of 15 gives {15}.
            List<int>? EmployeeIDs = search.CurrentWinosSSOUserEmployeeID.HasValue ? new List<int>() { search.CurrentWinosSSOUserEmployeeID.Value } : new List<int>() { 0 };
            bool displayUserName = false;

            // SearchList builds the query and ToPagingResultAsync pages it using the same search
            // object.
            return await OverTimeRequestBLLFunctions.SearchList(search, EmployeeIDs, displayUserName).ToPagingResultAsync(search);
        }

        public OverTimeRequestViewModel? Get(int? iD, bool forHistory = false)
        {
            // A null ID returns before any user lookup or query runs.
            if (iD == null)
                return null;

            // The filter receives the SSO user ID as UserEmployeeID, the login name resolved from
            // UserID, and CurrentEmployeeID as a separate argument.
            int? UserEmployeeID = SSOUserID;
            string LoginName = BasicData_AD_UsersAppService.GetSSOUserNameByUserID(UserID);

            var custom = OverTimeRequestBLLFunctions.CreateListCustomFilter(ID: iD, onlyReturnCount: false, UserEmployeeID: UserEmployeeID,
                loginName: LoginName, CurrentEmployeeID: CurrentEmployeeID, forHistory: forHistory);
            var request = CreateRequestLocalDto(custom: custom);

            if (request == null)
                return null;

            return request;
        }
    }
}
