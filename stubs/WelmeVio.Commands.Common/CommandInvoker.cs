// Stand-in for the framework's WelmeVio.Commands.Common: the invokers that carry commands to the product's services (none run here).
namespace WelmeVio.Commands.Common
{
	/// <summary>Base of the objects the service proxies send their commands through.</summary>
	public abstract class CommandInvoker
	{
	}

	/// <summary>An invoker that sends nothing anywhere.</summary>
	public class NoOpCommandInvoker : CommandInvoker
	{
	}
}
