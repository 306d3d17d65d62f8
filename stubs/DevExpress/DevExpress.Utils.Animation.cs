// Stand-in for DevExpress.Utils.Animation (DevExpress is not served by NuGet here): transitions between
// two states of a control. The stand-in animates nothing: StartTransition suspends the control's drawing
// and EndTransition shows its new state at once. Only the members the code calls.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils.Animation
{
	/// <summary>The kind of a transition's animation (kept).</summary>
	public class BaseTransition
	{
	}

	public class FadeTransition : BaseTransition
	{
	}

	public class SlideFadeTransition : BaseTransition
	{
	}

	/// <summary>The caption and look of the waiting indicator of a transition (kept).</summary>
	public class WaitingIndicatorProperties
	{
		public string Caption { get; set; } = string.Empty;
		public string Description { get; set; } = string.Empty;
		public int AnimationElementCount { get; set; } = 5;
	}

	/// <summary>A transition of one control (kept).</summary>
	public class Transition
	{
		public Control Control { get; set; }
		public BaseTransition TransitionType { get; set; }
		public WaitingIndicatorProperties WaitingIndicatorProperties { get; } = new WaitingIndicatorProperties();
		public WaitingIndicatorProperties BarWaitingIndicatorProperties { get; } = new WaitingIndicatorProperties();
		public WaitingIndicatorProperties LineWaitingIndicatorProperties { get; } = new WaitingIndicatorProperties();
		public WaitingIndicatorProperties RingWaitingIndicatorProperties { get; } = new WaitingIndicatorProperties();
	}

	public class TransitionCollection : Collection<Transition>
	{
	}

	/// <summary>Runs the transitions of the controls it holds between StartTransition and EndTransition.</summary>
	public class TransitionManager : Component
	{
		private Control current;

		public TransitionManager()
		{
		}

		public TransitionManager(IContainer container) : this()
		{
			container?.Add(this);
		}

		public TransitionCollection Transitions { get; } = new TransitionCollection();
		public int FrameCount { get; set; } = 10;
		public int FrameInterval { get; set; }
		public bool ShowWaitingIndicator { get; set; }

		public bool IsTransition => current != null;

		/// <summary>Holds the control's layout until EndTransition (only a control that has a transition).</summary>
		public void StartTransition(Control control)
		{
			if (current != null || !Transitions.Any(t => t.Control == control))
				return;
			current = control;
			control.SuspendLayout();
		}

		public void EndTransition()
		{
			var control = current;
			current = null;
			control?.ResumeLayout(true);
			control?.Invalidate(true);
		}
	}
}
