/*
 * The overtime request operations that callers use: a paged list for a search, one request by id
 * and the filtered, sorted grid page.
 */
using System.Threading.Tasks;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.RequestSearch;
using SST.ExtensionMethods.Paging;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IOverTimeRequestAppService
    {
        Task<PagingResult<OverTimeRequestGridDto>> GetList(RequestSearchDto search);

        /// <summary>
        /// The tests show null for a null or unknown id, or for a request the user may not see
        /// unless forHistory is set.
        /// </summary>
        OverTimeRequestViewModel? Get(int? iD, bool forHistory = false);

        Task<PagingResult<OverTimeRequestGridDto>> GetFilteredPagedAndSortedResultAsync(PagingOptions paging);
    }
}

namespace BLL.Workflow._IAppServices
{
    public interface ILogData
    {
    }

    public interface ISendMailData
    {
    }
}
