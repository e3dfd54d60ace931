/*
 * Drives toolbox flows through the running app's UI. Each test opens the toolbox, starts a flow,
 * waits with Until for the text of the page on top as read by Shown, and answers it with Confirm
 * or a view model's command. Shell.Current is the navigation state every step reads, and Ui runs
 * each action that touches pages or view models. The first test runs the real cruise-control tool.
 * The other two run TestFlow, which queues hand-made steps, to check step order, steps added while
 * a progress runs, and cancellation.
 */
using Lanromex.DiagNow.Maui.Apps.Abstractions;
using Lanromex.DiagNow.Maui.Data.Models;
using Lanromex.DiagNow.Maui.Pages;
using Lanromex.DiagNow.Maui.TemplatesViewModels;
using Lanromex.DiagNow.Maui.ViewModels;
using Lanromex.DiagNow.Maui.Views;
using Xunit;
using static Lanromex.DiagNow.Maui.Tests.AppFixture;

namespace Lanromex.DiagNow.Maui.Tests;

/// <summary>
/// The toolbox's tools as flows: the cruise-control alignment as a user answers it, and the
/// engine's rules.
/// </summary>
public class FlowTests
{
    [Fact]
    public async Task CruiseControlAlignmentRunsThroughItsStepsAndNoAtTheQuestionLeavesIt()
    {
        await OpenToolboxAsync();
        // The tool is found by its ApplicationId, and Single throws if the toolbox lists none or
        // more than one tool with that id.
        var acc = new ToolboxPageViewModel().Tools.Single(t => t.ApplicationId == "ACC");

        await Ui(() => { new ToolboxButton(acc).SendClicked(); return 0; });
        foreach (var step in new[] { "will align the cruise control sensor", "Start the engine.", "completed successfully", "Turn the ignition off." })
        {
            await Until(() => Shown().Contains(step));
            await Confirm();
        }
        await Until(() => Shown() == "toolbox");

        // The tool runs again from its start, and No at its opening question must end it without
        // the later steps.
        await Ui(() => { new ToolboxButton(acc).SendClicked(); return 0; });
        await Until(() => Shown().Contains("will align"));
        await Ui(() => { ((QuestionViewModel)Shell.Current.CurrentPage.BindingContext).NoClicked.Execute(null); return 0; });
        await Until(() => Shown() == "toolbox");
    }

    [Fact]
    public async Task StepsShowInOrderAndThoseAddedByAProgressWaitForItsEnd()
    {
        await OpenToolboxAsync();
        var done = new List<string>();
        // Set to null first so the progress lambda below can capture flow before the constructor
        // returns; by the time the lambda runs, flow holds the instance.
        TestFlow flow = null;
        flow = new TestFlow(new FlowInstructions("T", "one", "OK"), new FlowQuestion("two", "T"),
            new FlowProgress("T", ProgressType.Automatic, 300, async ct => { done.Add("work"); flow.AddFlowObject(new FlowInstructions("T", "four", "OK")); }, async ct => done.Add("complete")),
            new FlowInstructions("T", "three", "OK"));

        await Ui(() => { flow.Run(); return 0; });
        // "four" is added while the progress works but must show after "three", which was queued
        // from the start, so added steps come after those already queued.
        foreach (var step in new[] { "one", "two", "three", "four" })
        {
            await Until(() => Shown() == step);
            await Confirm();
        }

        await Until(() => Shown() == "toolbox");
        // The work callback runs before the completion callback, and each runs exactly once.
        Assert.Equal(new[] { "work", "complete" }, done);
    }

    [Fact]
    public async Task CancelledProgressStopsTheFlowAtTheToolbox()
    {
        await OpenToolboxAsync();
        var completed = false;
        // Work that ends quietly when cancelled.
        var cancelled = new TestFlow(new FlowProgress("T", ProgressType.Manual, 0, ct => Task.Delay(-1, ct).ContinueWith(_ => { }), async ct => completed = true), new FlowInstructions("T", "after", "OK"));
        await Ui(() => { cancelled.Run(); return 0; });
        await Until(() => Shell.Current.CurrentPage.BindingContext is ProgressViewModel);

        await Ui(() => { ((ProgressViewModel)Shell.Current.CurrentPage.BindingContext).OnCancelButtonClickedCommand.Execute(null); return 0; });
        await Until(() => Shown() == "toolbox");
        // The pause gives the flow time to show "after" if cancelling had let it go on; the page
        // must still be the toolbox and the completion callback must not have run.
        await Task.Delay(300);
        Assert.Equal("toolbox", await Ui(Shown));
        Assert.False(completed);
    }

    private sealed class TestFlow(params FlowObject[] steps) : BaseFlow(new ToolInformation("TEST", "T", null))
    {
        public override void Run()
        {
            base.Run();
            // base.Run comes first, then the constructor's steps are queued in the order they were
            // passed.
            AddList(steps.ToList());
        }
    }

    private static async Task OpenToolboxAsync()
    {
        await LoadVehicleAsync();
        await Ui(() => Shell.Current.GoToAsync("//Toolbox")).Unwrap();
        await Until(() => Shown() == "toolbox");
    }

    /// <summary>
    /// The text of the step on top, or "toolbox".
    /// </summary>
    private static string Shown() => Shell.Current.CurrentPage switch
    {
        ToolboxPage => "toolbox",
        { BindingContext: QuestionViewModel q } => q.Question,
        { BindingContext: InstructionViewModel i } => i.Instruction,
        { BindingContext: ProgressViewModel p } => p.Text,
        _ => ""
    };
}
