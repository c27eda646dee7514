using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Dapper;

namespace DAL.Services
{
    // Runs SQL batches through Dapper on the connection that the program gives it (SQL Server in production).
    public class DapperRepository
    {
        private readonly DbConnection _connection;

        public DapperRepository(DbConnection connection)
        {
            _connection = connection;
        }

        // The values of the batch being written: a repository adds them with the SQL that names them.
        public DynamicParameters Parameters { get; private set; } = new DynamicParameters();

        // The result sets of the last batch that follow its first, in the batch's order.
        public List<List<IDictionary<string, object>>> ResultSets { get; } = new List<List<IDictionary<string, object>>>();

        public async Task<DapperResult<T>> GetQueryMultipleAsync<T>(DapperOptions<T> options)
        {
            var parameters = Parameters;
            Parameters = new DynamicParameters();
            using var reader = await _connection.QueryMultipleAsync(options.query, parameters);
            var rows = (await reader.ReadAsync<T>()).ToList();
            ResultSets.Clear();
            while (!reader.IsConsumed)
                ResultSets.Add((await reader.ReadAsync()).Cast<IDictionary<string, object>>().ToList());
            return new DapperResult<T>(new DapperData<T> { Results = rows }, options.preAction);
        }
    }

    public class DapperOptions<T>
    {
        public string query { get; set; } = "";
        // Runs once on the batch's rows, before they are first handed out.
        public Action<DapperData<T>>? preAction { get; set; }
    }

    public class DapperData<T>
    {
        public List<T> Results { get; set; } = new List<T>();
    }

    public class DapperResult<T>
    {
        private readonly DapperData<T> _data;
        private Action<DapperData<T>>? _preAction;

        public DapperResult(DapperData<T> data, Action<DapperData<T>>? preAction)
        {
            _data = data;
            _preAction = preAction;
        }

        public Task<DapperData<T>> GetDataAsync()
        {
            var preAction = _preAction;
            _preAction = null;
            preAction?.Invoke(_data);
            return Task.FromResult(_data);
        }
    }
}
