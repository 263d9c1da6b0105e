/*
 * Reporting switch with a name and a database connection string.
 */
namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IReporting {
		bool Enable { get; set; }

		string Name { get; set; }

		string ConnectionString { get; set; }
	}
}
