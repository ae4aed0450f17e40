// Stand-in for the framework's WelmeVio.Replicator.TreeReplicator.TaskOutcome: how a restore task ended.
namespace WelmeVio.Replicator.TreeReplicator
{
	/// <summary>Ordered from best to worst, so the greater of two outcomes is the worse one.</summary>
	public enum TaskOutcome
	{
		Completed,
		Cancelled,
		Failed
	}
}
