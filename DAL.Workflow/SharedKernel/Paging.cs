using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using SST.ExtensionMethods.Paging;

namespace SST.ExtensionMethods.Paging
{
    public class PagingOptions
    {
        // The grid's reason ids, comma separated; "0" means all reasons.
        public string? Parameter { get; set; }
        public string? SortingKey { get; set; }
        // Text that the grid looks for in the employee's and the reason's names.
        public string? Search { get; set; }
        public PageNumber PageNumber { get; set; } = new PageNumber();
    }

    public class PageNumber
    {
        // 1 is the first page.
        public int PageIndex { get; set; } = 1;
        public int PageSize { get; set; } = 10;
        public int Skip => (PageIndex - 1) * PageSize;
        public int Take => PageSize;
    }

    public class PagingResult<T>
    {
        public List<T> Items { get; set; } = new List<T>();
        public int TotalCount { get; set; }
        public int CurrentPage { get; set; }
    }
}

namespace SST.ExtensionMethods.EntityFramework.Extensions
{
    public static class QueryableExtensions
    {
        // The page that paging asks for, and the count of all the rows.
        public static async Task<PagingResult<T>> ToPagingResultAsync<T>(this IQueryable<T> query, PagingOptions paging) => new PagingResult<T>
        {
            TotalCount = await query.CountAsync(),
            Items = await query.Skip(paging.PageNumber.Skip).Take(paging.PageNumber.Take).ToListAsync(),
            CurrentPage = paging.PageNumber.PageIndex
        };
    }
}
