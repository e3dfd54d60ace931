namespace Lanromex.DiagNow.Maui.Apps.Abstractions
{
    /// <summary>
    /// One step of a tool's flow: a screen with a title and a text. The step's task, when set,
    /// runs as the user confirms the step and leads the flow on itself (DisplayFlow, AddList or
    /// its own page); without one, the flow goes on to its next step.
    /// </summary>
    public abstract class FlowObject
    {
        protected FlowObject(string title, string text, Func<Task> task)
        {
            Title = title;
            Text = text;
            OnContinue = task;
        }

        public string Title { get; }

        public string Text { get; }

        public Func<Task> OnContinue { get; private set; }

        public void SetTask(Func<Task> task)
        {
            OnContinue = task;
        }
    }
}
