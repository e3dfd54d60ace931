using Lanromex.DiagNow.Maui.Data.Models;

namespace Lanromex.DiagNow.Maui.Views
{
    /// <summary>
    /// A tool of the toolbox, shown as a button with the tool's title.
    /// </summary>
    public class ToolboxButton : Design.PrimaryButton
    {
        public ToolboxButton(ToolInformation tool)
        {
            Tool = tool;
            Text = tool.Title;
            if (Application.Current?.Resources.TryGetValue("ToolboxButton", out var style) == true)
                Style = (Style)style;
        }

        public ToolInformation Tool { get; }
    }
}
