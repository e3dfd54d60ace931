using Lanromex.DiagNow.Maui.AppFeedback;
using Lanromex.DiagNow.Maui.Apps.Contracts;
using Lanromex.DiagNow.Maui.Data.Models;
using Lanromex.DiagNow.Maui.Localizations;
using Lanromex.DiagNow.Maui.Resources.Localizations;
using Lanromex.DiagNow.Maui.Templates;
using Lanromex.DiagNow.Maui.TemplatesViewModels;
using MetroLog;

namespace Lanromex.DiagNow.Maui.Apps.Abstractions
{
    /// <summary>
    /// A tool of the toolbox, run as a flow of steps. Run starts it (new X(information).Run());
    /// the tool queues its steps (AddList, AddFlowObject) and each shows in turn as a page pushed
    /// over the toolbox: instructions, questions, progress. A step without a task goes on to the
    /// next one when the user confirms it; a step with a task leaves that to its task. While a
    /// progress step works, queued steps wait for its end. The flow ends, back at the toolbox, when
    /// the user confirms its last step, answers No, cancels a progress, or an error stops it.
    /// </summary>
    public class BaseFlow : ITool
    {
        private static readonly ILogger Log = LoggerFactory.GetLogger(nameof(BaseFlow));

        private readonly Queue<FlowObject> _steps = new();

        /// <summary>
        /// True while a progress step works.
        /// </summary>
        private bool _working;

        protected ToolInformation information;

        public BaseFlow(ToolInformation information)
        {
            this.information = information;
        }

        /// <summary>
        /// The tool's title, which each of its screens shows.
        /// </summary>
        public string TITLE => information?.Title;

        public string OK => Translations.OK.Translate();

        public string CONTINUE => Translations.Continue.Translate();

        public string NEXT => Translations.Next.Translate();

        /// <summary>
        /// Starts the tool with no step queued; the tool's own Run queues its first steps.
        /// </summary>
        public virtual void Run()
        {
            lock (_steps)
                _steps.Clear();
            Log.Info("Starting the tool " + TITLE);
        }

        public void AddFlowObject(FlowObject flowObject)
        {
            AddList(new List<FlowObject> { flowObject });
        }

        /// <summary>
        /// Queues the steps after those already queued and shows the next one, unless a progress
        /// step works: then they show when it ends.
        /// </summary>
        public void AddList(List<FlowObject> flowObjects)
        {
            if (flowObjects.Count == 0)
                return;
            lock (_steps)
                foreach (var flowObject in flowObjects)
                    _steps.Enqueue(flowObject);
            DisplayFlow();
        }

        /// <summary>
        /// Shows the next queued step; with none left the flow is done and the toolbox shows again.
        /// </summary>
        public void DisplayFlow()
        {
            FlowObject step;
            lock (_steps)
            {
                if (_working)
                    return;
                _steps.TryDequeue(out step);
            }
            // The step runs as a task of its own: a progress's work is not a handler the user
            // waits on.
            MainThread.BeginInvokeOnMainThread(() => _ = Show(step));
        }

        private Task Show(FlowObject step)
        {
            if (step == null)
            {
                Log.Info("Finished the tool " + TITLE);
                return Shell.Current.Navigation.PopToRootAsync();
            }
            if (step is FlowProgress progress)
                return Work(progress);
            if (step is FlowQuestion)
                return Navigate(new QuestionView(new QuestionViewModel { Title = step.Title, Question = step.Text, YesClicked = new Command(() => Continue(step)) }));
            return Navigate(new InstructionView(new InstructionViewModel
            {
                Title = step.Title,
                Instruction = step.Text,
                ButtonText = (step as FlowInstructions)?.ButtonText ?? OK,
                ContinueClicked = new Command(() => Continue(step))
            }));
        }

        public Task Navigate(Page page)
        {
            return MainThread.InvokeOnMainThreadAsync(() => Shell.Current.Navigation.PushAsync(page));
        }

        /// <summary>
        /// Stops the flow on an error: logs it, sends it with the trace as error-log feedback,
        /// drops the queued steps, tells the user the reason and returns to the toolbox.
        /// </summary>
        public void ApplicationError(string reason, string stackTrace, string innerException)
        {
            var errorId = ErrorLogFeedback.CallErrorLogAPI(reason, stackTrace, innerException);
            Log.Error($"{TITLE}: {reason} (stack trace: {stackTrace}; inner exception: {innerException}; error log {errorId})");
            lock (_steps)
                _steps.Clear();
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await Application.Current.MainPage.DisplayAlert(Translations.Error.Translate(), reason, OK);
                await Shell.Current.Navigation.PopToRootAsync();
            });
        }

        private async void Continue(FlowObject step)
        {
            if (step.OnContinue == null)
            {
                DisplayFlow();
                return;
            }
            try
            {
                await step.OnContinue();
            }
            catch (Exception ex)
            {
                ApplicationError(ex.Message, ex.StackTrace, ex.InnerException?.Message ?? "null");
            }
        }

        /// <summary>
        /// Shows the progress screen and runs the step's work with the screen's cancellation token;
        /// an automatic step lasts at least its time. Then its completion runs and the next queued
        /// step shows, unless the user cancelled or left the screen.
        /// </summary>
        private async Task Work(FlowProgress step)
        {
            var viewModel = new ProgressViewModel { Title = step.Title, Type = step.Type, Time = step.Time };
            if (step.Text != null)
                viewModel.Text = step.Text;
            var page = new ProgressView(viewModel);
            var token = viewModel.CancellationTokenSourceObject.Token;
            lock (_steps)
                _working = true;
            try
            {
                await Navigate(page);
                var time = step.Type == ProgressType.Automatic || step.Work == null ? Task.Delay(viewModel.Time, token) : Task.CompletedTask;
                if (step.Work != null)
                    await step.Work(token);
                await time;
                if (step.OnComplete != null && !token.IsCancellationRequested)
                    await step.OnComplete(token);
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
            }
            catch (Exception ex)
            {
                lock (_steps)
                    _working = false;
                ApplicationError(ex.Message, ex.StackTrace, ex.InnerException?.Message ?? "null");
                return;
            }
            lock (_steps)
            {
                _working = false;
                if (token.IsCancellationRequested || !Shell.Current.Navigation.NavigationStack.Contains(page))
                {
                    Log.Info("Left the tool " + TITLE);
                    _steps.Clear();
                    return;
                }
                if (_steps.Count == 0)
                    return;
            }
            DisplayFlow();
        }
    }
}
