/*
 * Holds an empty class with only a default constructor.
 */
namespace RALVIBEX.Dal
{
	public class Class1
	{
		public Class1()
		{
		}
	}
}
