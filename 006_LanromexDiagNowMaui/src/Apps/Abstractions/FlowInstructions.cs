namespace Lanromex.DiagNow.Maui.Apps.Abstractions
{
    /// <summary>
    /// An instruction to the user, confirmed with one button (InstructionView).
    /// </summary>
    public class FlowInstructions : FlowObject
    {
        public FlowInstructions(string title, string text, string buttonText, Func<Task> task = null) : base(title, text, task)
        {
            ButtonText = buttonText;
        }

        public string ButtonText { get; }
    }
}
