/*
 * Declares a class that has no fields and only an empty constructor.
 */
namespace RALVIBEX.Entitys
{
	public class EmptyEntity
	{
		public EmptyEntity()
		{
		}
	}
}
