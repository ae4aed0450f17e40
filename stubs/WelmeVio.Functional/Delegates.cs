// Stand-in for the framework's WelmeVio.Functional delegates (no one-parameter Action: it would clash with System.Action<T>).
namespace WelmeVio.Functional
{
	public delegate void Action<T1, T2>(T1 arg1, T2 arg2);

	public delegate TResult Func<T, TResult>(T arg);
}
