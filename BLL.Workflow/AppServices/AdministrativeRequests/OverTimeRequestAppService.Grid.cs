/*
 * Builds and runs one SQL batch that returns a page of active overtime requests for a grid, joined
 * to attendance, employee and reason names. Filters come from the repository's entity search, an
 * optional list of reason ids in the paging parameter, and a check on the employee's last
 * effective attendance type. The batch also carries the influence, converted-function and
 * teacher-schedule queries, and repository Bind methods run over the results. Each row then gets
 * the current user's manager and employee flags, and the rows are reshaped by the repository's
 * case types and tagged with the requested page index.
 */
using DAL.Workflow._UnitOfWork;
using Models.Workflow.AdministrativeRequests;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global.Arrays;
using SharedKernel.Global.ClassConverters;
using DAL.Services;
using SST.ExtensionMethods;
using SST.ExtensionMethods.Paging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using static Models.Workflow._System.Entitys;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public partial class OverTimeRequestAppService : WFCommonRequestFunctions, _IAppServices.AdministrativeRequests.IOverTimeRequestAppService, _IAppServices.ILogData, _IAppServices.ISendMailData
    {

        /// <summary>
        /// Returns the Skip/Take window from paging.PageNumber, sorted by paging.SortingKey when it
        /// passes the pattern check and otherwise by newest CreatedDate first.
        /// </summary>
        public async Task<PagingResult<OverTimeRequestGridDto>> GetFilteredPagedAndSortedResultAsync(PagingOptions paging)
        {
            // Column list for the page query; the aliases ReasonName and EmployeeName carry the
            // Arabic names into the grid rows.
            const string select = @"oTR.[Id]
                       ,oTR.[ReasonId]
                       ,oTR.[AttendanceId]
                       ,oTR.[CreatedBy]
                       ,oTR.[CreatedDate]
                       ,reas.ReasonArabicName [ReasonName]
                       ,e.ArabicName [EmployeeName]";
            // The inner joins drop any request that lacks an attendance row, an employee whose
            // RelatedUserId matches the attendance creator, or a reason. The left joins keep
            // requests with no match and give NULLs instead.
            const string from = @"[WF_OverTimeRequest] oTR

                            INNER JOIN HR_Attendance att ON att.Id = oTR.AttendanceId
                            INNER JOIN Edu_Employee e on e.RelatedUserId = att.CreatedBy
                            INNER JOIN [WF_Reasons] reas ON reas.Id = oTR.[ReasonId]

                            left join WF_TeacherRequestStatus status on oTR.RequesterInformationId = status.RequesterInformationId
                            left join Edu_EmployeeType empType on empType.Id = e.EmployeeTypeId
                            left join Gen_City city on city.Id = e.BirthCityId
                            left join HR_JobTitle job on job.Id = e.JobTitleId

                            LEFT JOIN [WF_OverTimeRequestFiles] reqFiles ON reqFiles.OverTimeRequestId = oTR.Id AND reqFiles.IsActive =1";

            // Starting with "1 = 1" lets every later filter be appended as an "AND ..." fragment,
            // and inactive requests are excluded from the start.
            var condition = "1 = 1 AND oTR.[IsActive] = 1 ";
            (var res, var sentence) = _OverTimeRequestRepository.EntitySearch(condition, paging);
            // EntitySearch reports through res whether it produced a sentence, and only then is
            // that text appended to the condition.
            if (res)
                condition += sentence;



            if (paging.Parameter != null)
            {
                // Keeps only the comma-separated items that parse as long, so "3, 5,x" becomes
                // ["3","5"]; a value of exactly "0" gives an empty array.
                var _Parameter = paging.Parameter == "0" ? new string[] { } : paging.Parameter.Split(",").Select(z => z.Trim()).Where(z => long.TryParse(z, out _)).ToArray();
                // With ["3","5"] this yields "AND oTR.[ReasonId] IN (3,5) ". An empty list, or one
                // whose first item is "0", yields null and adds no reason filter.
                string parameters = _Parameter.Length > 0 && _Parameter[0] != "0" ? @$"AND oTR.[ReasonId] IN ({string.Join(',', _Parameter)}) " : null;
                condition = !string.IsNullOrEmpty(parameters) ? $"{condition} {parameters} " : condition;
            }

            // Both branches build the same text. The "--" lines comment out everything up to their
            // line end, so only the check on the last-effective attendance type reaches SQL, ANDed
            // with the filters above.
            condition = res == true ? $@"{condition} --AND (empType.EmployeeTypeCode in ('Teacher') or status.ApprovalResultId = {(int)enApprovalResult.Accepted})
                                                        --OR ([dbo].[fun_WF_GetApprovalDetailsLastRecord](oTR.[RequesterInformationId]) = {(int)enApprovalResult.Accepted}
                                                            AND IIF([dbo].[fun_HR_GetAttendenceLastEffectiveType](att.[EmployeeId], [dbo].[fun_GetSystemCurrentDate]()) IS NOT NULL, 'true', 'false') = 'true'"
                                     : $@"{condition} --AND (empType.EmployeeTypeCode in ('Teacher') or status.ApprovalResultId = {(int)enApprovalResult.Accepted})
                                                        --OR ([dbo].[fun_WF_GetApprovalDetailsLastRecord](oTR.[RequesterInformationId]) = {(int)enApprovalResult.Accepted}
                                                            AND IIF([dbo].[fun_HR_GetAttendenceLastEffectiveType](att.[EmployeeId], [dbo].[fun_GetSystemCurrentDate]()) IS NOT NULL, 'true', 'false') = 'true'";


            // Get Teacher Schedule For Attendance ID in side _CommonManualRequestRepository.PendingMajorTasksAndRequests
            var teacherScheduleQuery = System.IO.File.ReadAllText(System.IO.Path.GetFullPath("$/BLL.Workflow.Repositories/SqlQuery/_Common/_Common/GetQueryTeacherAttendanceSchedule.sql", AppContext.BaseDirectory));
            // The second replacement turns the "1 = 1" guard in the loaded schedule query into "1
            // = 0", which makes that predicate false for every row.
            teacherScheduleQuery = teacherScheduleQuery
                .Replace("@CaseType = (0)", "@CaseType = (0)")
                .Replace("1 = 1 --AND ([Schedule].RequestType  > 0 AND [Schedule].RequestType <> 4)", "1 = 0 --AND ([Schedule].RequestType  > 0 AND [Schedule].RequestType <> 4)");
            //end Get Teacher Schedule

            //Convert Join Function On Where
            string convertedFunctionQuery = _OverTimeRequestRepository.ConvertToMultistatementTVC("[dbo].[fun_HR_GetAttendenceLastEffectiveType](att.[EmployeeId], [dbo].[fun_GetSystemCurrentDate]())", from, condition);
            // Fetches a query text by table name and the "Influence?" key; it runs in the same
            // batch, right after the page query.
            string influenceQuery = _UserMessagesRepository.GetByTableName(enTableName.OverTimeRequest, "Influence?");
            //End Convert Join Function On Where


            List<Task> tasks = new List<Task>();

            // The pattern allows only word characters, brackets, dots, whitespace and commas. So
            // "[EmployeeName] asc" is used, while any key containing a quote, semicolon or dash
            // falls back to "[CreatedDate] desc".
            var sortingKey = !string.IsNullOrEmpty(paging.SortingKey) && Regex.IsMatch(paging.SortingKey, @"^[\w\[\]\.\s,]+$") ? paging.SortingKey : "[CreatedDate] desc";

            // OFFSET/FETCH needs the ORDER BY before it, so with Skip 20 and Take 10 the page
            // holds rows 21 to 30 in sort order. All four queries go to the server in one batch.
            var batch = $@";select {select} From {from} where {condition} order by {sortingKey} {$@"offset {paging.PageNumber.Skip} rows fetch next {paging.PageNumber.Take} rows only"}

                        {influenceQuery}

                        {convertedFunctionQuery}

                        {teacherScheduleQuery}";


            DapperOptions<OverTimeRequestGridDto> opt = new DapperOptions<OverTimeRequestGridDto>()
            {
                query = batch,
                preAction = data =>
                {
                    // The two influence binds return tasks that are collected here and are not
                    // awaited until Task.WaitAll below.
                    tasks.Add(_UserMessagesRepository.BindInfluence(data.Results.ToAsync()));
                    tasks.Add(_OverTimeRequestRepository.BindInfluence(data.Results.ToAsync()));
                    // Runs the overtime bind once per row, passing both the row and the whole
                    // result set.
                    data.Results.ToList().ForEach(z => _OverTimeRequestRepository.BindOverTimeRequest(z, data.Results.ToAsync()));
                    data.Results.ToList().ForEach(z => _CommonRequestsRepository.BindTeacherAttendanceSchedule(data.Results.ToAsync()));
                }
            };


            var result = await DapperRepository.GetQueryMultipleAsync(opt);

            // Each row costs two awaited helper calls made one after the other, so a 10-row page
            // makes 20 calls.
            foreach (var item in (await result.GetDataAsync()).Results)
            {
                item.CurrentUserIsManager = await _SUDBHelper.FoundCurrentUserIfManagerByRelatedRequestAsync((int)enTableName.OverTimeRequest, item.Id);
                item.CurrentUserIsEmployee = await _SUDBHelper.CheckingCurrentUserIfEmployeeAsync((int)enTableName.OverTimeRequest, (long)item.CreatedBy);
            }

            // Blocks the thread until both influence bind tasks finish, so anything they set is in
            // place before the results are read again.
            Task.WaitAll(tasks.ToArray());

            var results = (await result.GetDataAsync()).Results;

            // Reshapes the rows against the repository's case types to build the PagingResult that
            // is returned.
            var convertedResult = results.FiltrationWithModel(_OverTimeRequestRepository.GetCasesType());

            // CurrentPage echoes the PageIndex that was requested.
            convertedResult.CurrentPage = paging.PageNumber.PageIndex;

            return convertedResult;
        }
    }
}
