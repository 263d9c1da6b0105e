/*
 * Empty abstract base whose protected constructor lets only subclasses instantiate it.
 */
namespace QuariTo.AlbeNix.Email.Engine.Common
{
	public abstract class RulesCommand
	{
		#region construction

		protected RulesCommand()
		{
		}
		#endregion
	}
}
