namespace Lanromex.DiagNow.Maui.Apps.Abstractions
{
    /// <summary>
    /// A yes/no question (QuestionView): Yes goes on with the flow, No leaves the tool.
    /// </summary>
    public class FlowQuestion : FlowObject
    {
        /// <summary>
        /// The question, then the title.
        /// </summary>
        public FlowQuestion(string question, string title) : base(title, question, null)
        {
        }

        /// <summary>
        /// The title, then the question, and the task that Yes runs.
        /// </summary>
        public FlowQuestion(string title, string question, Func<Task> task) : base(title, question, task)
        {
        }
    }
}
