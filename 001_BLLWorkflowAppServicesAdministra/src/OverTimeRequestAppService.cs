using AutoMapper;
using BLL.BasicData._IAppServices.SubSystem;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Services;
using Logging.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.Grid;
using Models.Workflow.Requests;
using Models.Workflow.RequestSearch;
using Newtonsoft.Json;
using SharedKernel.Const;
using SharedKernel.DataObjects;
using SharedKernel.ViewModels.Archive;
using SharedKernel.ViewModels.Attachment;
using SharedKernel.ViewModels.Workflow;
using SST.ExtensionMethods;
using SST.ExtensionMethods.EntityFramework.Extensions;
using SST.ExtensionMethods.Enums;
using SST.ExtensionMethods.Paging;
using SST.ExtensionMethods.ReflectionClasses;
using SST.ExtensionMethods.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TafqitJs;


namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public partial class OverTimeRequestAppService : WFCommonRequestFunctions, IOverTimeRequestAppService, ILogData, ISendMailData
    {


        public async Task<PagingResult<OverTimeRequestGridDto>> GetList(RequestSearchDto search)
        {
            // With no signed-in employee id the filter still gets one entry, 0, so SearchList
            // always receives a non-empty list instead of an empty one.
            List<int>? EmployeeIDs = search.CurrentWinosSSOUserEmployeeID.HasValue ? new List<int>() { search.CurrentWinosSSOUserEmployeeID.Value } : new List<int>() { 0 };
            // User names are not shown in the grid rows returned here.
            bool displayUserName = false;

            // Filtering happens in the query from SearchList; paging is then applied from the same
            // search object.
            var data = await OverTimeRequestBLLFunctions.SearchList(search, EmployeeIDs, displayUserName).ToPagingResultAsync(search);
            return data;
        }

        public OverTimeRequestViewModel? Get(int? iD, bool forHistory = false)
        {
            if (iD == null)
                return null;

            // The employee filter is taken from SSOUserID, not CurrentEmployeeID, which is passed
            // separately below.
            int? UserEmployeeID = SSOUserID;
            string LoginName = BasicData_AD_UsersAppService.GetSSOUserNameByUserID(UserID);

            // With forHistory set, the filter is built for history viewing; the id alone limits
            // the result to one request.
            var custom = OverTimeRequestBLLFunctions.CreateListCustomFilter(ID: iD, onlyReturnCount: false, UserEmployeeID: UserEmployeeID,
                loginName: LoginName, CurrentEmployeeID: CurrentEmployeeID, forHistory: forHistory);
            var request = CreateRequestLocalDto(custom: custom);

            // Null means no request matched this id under the user's filter.
            if (request == null)
                return null;

            return request;
        }
    }
}
