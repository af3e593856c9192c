/*
 * Plain data holder that pairs a data source with its title and a login flag.
 */
using IxmeRen.Enum;
using IxmeRen.Resource;

namespace IxmeRen.Data.Model
{
    public class TypeApiService
    {
        public DataSource DataSource { get; set; }
        public string Title { get; set; }
        public bool IsLogin { get; set; }
    }
}
