/*
 * Three repositories share one DapperRepository and talk through it rather than to each other.
 * Query builders such as EntitySearch and GetByTableName add named values to its Parameters, so
 * they must be called before the batch runs, because GetQueryMultipleAsync takes those values and
 * resets them. The binders read ResultSets by fixed index after the batch, so they depend on the
 * batch's order of result sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DAL.Services;
using Models.Workflow.AdministrativeRequests.Dto;
using SST.ExtensionMethods.Paging;
using static Models.Workflow._System.Entitys;

namespace DAL.Workflow._UnitOfWork
{
    public class OverTimeRequestRepository
    {
        // The grid batch's sets after its rows: influence (0), converted function (1), teacher schedule (2).
        public const int ConvertedFunctionSet = 1;

        private readonly DapperRepository _dapperRepository;

        public OverTimeRequestRepository(DapperRepository dapperRepository)
        {
            _dapperRepository = dapperRepository;
        }

        // The grid's search text, looked for in the employee's and the reason's names.
        public (bool, string?) EntitySearch(string condition, PagingOptions paging)
        {
            if (string.IsNullOrWhiteSpace(paging.Search))
                return (false, null);
            // The trimmed text is wrapped in %, so " Ali " matches any name containing "Ali". The
            // value travels as a parameter, never inside the SQL text.
            _dapperRepository.Parameters.Add("@Search", $"%{paging.Search.Trim()}%");
            return (true, " AND (e.ArabicName LIKE @Search OR reas.ReasonArabicName LIKE @Search) ");
        }

        // The function's value for each request that the from and the condition select, as a set of (Id, Value).
        public string ConvertToMultistatementTVC(string function, string from, string condition) =>
            $";select oTR.[Id], {function} [Value] From {from} where {condition}";

        public async Task BindInfluence(IAsyncEnumerable<identity> rows)
        {
            // A request counts as influenced when the converted-function set holds a row for its
            // Id with a Value; a missing row gives false.
            await foreach (var row in rows)
                row.Influence = ConvertedValue(row.Id) != null;
        }

        public void BindOverTimeRequest(OverTimeRequestGridDto request, IAsyncEnumerable<OverTimeRequestGridDto> requests)
        {
            var value = ConvertedValue(request.Id);
            // Convert.ToInt32 accepts whatever numeric type SQL returned; no match leaves
            // LastEffectiveType null.
            request.LastEffectiveType = value == null ? null : Convert.ToInt32(value);
        }

        // The grid keeps the rows of the overtime request model.
        public Type GetCasesType() => typeof(OverTimeRequestGridDto);

        /// <summary>
        /// Each call scans the set from the start, so binding n rows against m set rows costs n×m,
        /// and the first row wins on a duplicate Id. Before any batch has run, index 1 does not
        /// exist and this throws.
        /// </summary>
        private object? ConvertedValue(int id) =>
            _dapperRepository.ResultSets[ConvertedFunctionSet].FirstOrDefault(set => Convert.ToInt32(set["Id"]) == id)?["Value"];
    }

    public class UserMessagesRepository
    {
        public const int InfluenceSet = 0;

        private readonly DapperRepository _dapperRepository;

        public UserMessagesRepository(DapperRepository dapperRepository)
        {
            _dapperRepository = dapperRepository;
        }

        // The query of the table's user message under the key.
        public string GetByTableName(enTableName table, string messageKey)
        {
            _dapperRepository.Parameters.Add("@MessageTableId", (int)table);
            _dapperRepository.Parameters.Add("@MessageKey", messageKey);
            return ";select top (1) [Message] From [WF_UserMessages] where [TableId] = @MessageTableId and [MessageKey] = @MessageKey";
        }

        public async Task BindInfluence<T>(IAsyncEnumerable<T> rows) where T : identity
        {
            // Only the first message row is used; with none, every row gets a null message.
            var message = _dapperRepository.ResultSets[InfluenceSet].Select(set => set["Message"] as string).FirstOrDefault();
            await foreach (var row in rows)
                row.InfluenceMessage = message;
        }
    }

    public class CommonRequestsRepository
    {
        public const int TeacherScheduleSet = 2;

        private readonly DapperRepository _dapperRepository;

        public CommonRequestsRepository(DapperRepository dapperRepository)
        {
            _dapperRepository = dapperRepository;
        }

        // Each request gets the teacher schedule rows of its attendance.
        public void BindTeacherAttendanceSchedule(IAsyncEnumerable<OverTimeRequestGridDto> rows)
        {
            var schedule = _dapperRepository.ResultSets[TeacherScheduleSet];
            // ToBlockingEnumerable blocks the calling thread. A request with no matching schedule
            // rows gets an empty list rather than null.
            foreach (var row in rows.ToBlockingEnumerable())
                row.TeacherAttendanceSchedule = schedule.Where(set => Convert.ToInt32(set["AttendanceId"]) == row.AttendanceId).ToList();
        }
    }
}
