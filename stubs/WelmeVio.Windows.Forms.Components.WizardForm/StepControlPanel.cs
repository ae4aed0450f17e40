// Stand-in for the framework's WelmeVio.Windows.Forms.Components.WizardForm: a panel holding one step of a wizard.
using System.Windows.Forms;

namespace WelmeVio.Windows.Forms.Components.WizardForm
{
	public class StepControlPanel : Panel
	{
		/// <summary>The position of this step in its wizard.</summary>
		public int StepIndex { get; set; }
	}
}
