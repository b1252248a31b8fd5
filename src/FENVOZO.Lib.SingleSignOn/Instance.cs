/*
 * Builds a new SQL-backed DataProvider on every call, using the "LocalSqlServer" connection string
 * from configuration.
 */
using System.Web.Security;
using System.Configuration;

namespace FENVOZO.Lib.SingleSignOn
{
	class Instance
	{
		public static IDataProvider getDataProvider()
		{
			return new FENVOZO.Data.Sql.SingleSignOn.DataProvider(ConfigurationManager. ConnectionStrings["LocalSqlServer"].ConnectionString);
		}
	}
}
