/*
 * Two small extension helpers: an async view over a sequence, and a filter that keeps the rows of
 * a runtime type as one result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SST.ExtensionMethods.Paging;

namespace SharedKernel.Global.Arrays
{
    public static class ArrayExtensions
    {
        public static IAsyncEnumerable<T> ToAsync<T>(this IEnumerable<T> source) => source.ToAsyncEnumerable();
    }
}

namespace SharedKernel.Global.ClassConverters
{
    public static class ClassConverterExtensions
    {
        // The rows that are of the model's type, as one result.
        public static PagingResult<T> FiltrationWithModel<T>(this IEnumerable<T> rows, Type model)
        {
            // IsInstanceOfType also accepts derived types and rejects null rows, so nulls are
            // dropped.
            var items = rows.Where(row => model.IsInstanceOfType(row)).ToList();
            // TotalCount is the count after filtering; CurrentPage is left at 0.
            return new PagingResult<T> { Items = items, TotalCount = items.Count };
        }
    }
}
