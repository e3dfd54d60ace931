using Lanromex.DiagNow.Maui.TemplatesViewModels;

namespace Lanromex.DiagNow.Maui.Apps.Abstractions
{
    /// <summary>
    /// Work shown as a progress screen (ProgressView) that the user may cancel: its task runs with
    /// the screen's cancellation token, an automatic one lasts at least its time (the bar fills
    /// over it; without a task it is only that wait), and then its completion runs.
    /// </summary>
    public class FlowProgress : FlowObject
    {
        public FlowProgress(string title, ProgressType type, int time, Func<CancellationToken, Task> task, Func<CancellationToken, Task> onComplete = null)
            : this(title, type, time, null, task, onComplete)
        {
        }

        /// <summary>
        /// With the text the screen shows (a null text shows the screen's default).
        /// </summary>
        public FlowProgress(string title, ProgressType type, int time, string text, Func<CancellationToken, Task> task, Func<CancellationToken, Task> onComplete = null)
            : base(title, text, null)
        {
            Type = type;
            Time = time;
            Work = task;
            OnComplete = onComplete;
        }

        public ProgressType Type { get; }

        /// <summary>
        /// In milliseconds.
        /// </summary>
        public int Time { get; }

        public Func<CancellationToken, Task> Work { get; }

        public Func<CancellationToken, Task> OnComplete { get; }
    }
}
