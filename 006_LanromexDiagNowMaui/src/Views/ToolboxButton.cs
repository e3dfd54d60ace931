using Lanromex.DiagNow.Maui.Apps.Contracts;
using Lanromex.DiagNow.Maui.Data.Models;

namespace Lanromex.DiagNow.Maui.Views
{
    /// <summary>
    /// A tool of the toolbox, shown as a button with the tool's title; a click launches the tool
    /// (new X(ToolInformation).Run()).
    /// </summary>
    public class ToolboxButton : Design.PrimaryButton
    {
        public ToolboxButton(ToolInformation tool)
        {
            Tool = tool;
            Text = tool.Title;
            if (Application.Current?.Resources.TryGetValue("ToolboxButton", out var style) == true)
                Style = (Style)style;
            Clicked += (sender, e) =>
            {
                var type = Type.GetType(tool.ToolClass);
                if (type != null)
                    ((ITool)Activator.CreateInstance(type, tool)).Run();
            };
        }

        public ToolInformation Tool { get; }
    }
}
