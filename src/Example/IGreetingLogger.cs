/*
 * Single-method contract: LogGreeting takes no arguments and returns nothing.
 */
namespace Example
{
	public interface IGreetingLogger
	{
		void LogGreeting();
	}
}
