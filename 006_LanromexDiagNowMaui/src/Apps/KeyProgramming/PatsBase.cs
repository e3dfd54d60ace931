/*
 * Drives the key operations menu that the access flows share: count keys, erase keys, program keys
 * and exit. Run shows the menu, and each choice queues flow steps. Erase and program are preceded
 * by the Request access step until GrantAccess sets _securityAccessGranted. Erasing writes
 * delivery mode and, when keys are required, walks the user through programming that many keys
 * before recounting them against _keysRequired. Every read and write goes through the shared
 * KeyProgrammingUtils against the static KeyProgrammingUtils.ToolsModule, and ApplicationExit
 * returns the modules to their default sessions and stops tester present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MetroLog;
using Lanromex.DiagNow.Maui.Apps.Abstractions;
using Lanromex.DiagNow.Maui.Data.Models;
using Lanromex.DiagNow.Maui.Localizations;
using Lanromex.DiagNow.Maui.Resources.Localizations;
using Lanromex.DiagNow.Maui.Templates;
using Lanromex.DiagNow.Maui.TemplatesViewModels;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Lanromex.Jalrenor.Comms.Utilities;
using Lanromex.DiagNow.Maui.Helpers;
using Lanromex.Jalrenor.Comms.Domain.Models;
using System.Threading;
using Lanromex.DiagNow.Maui.Data.Enumerations;

namespace Lanromex.DiagNow.Maui.Apps.KeyProgramming
{
    public class PatsBase : BaseFlow
    {
        private static readonly ILogger Log = LoggerFactory.GetLogger(nameof(PatsBase));
        /// <summary>
        /// The access step run before erase or program while access is not yet granted. It is set
        /// through SetTask and passed as a progress step's task, so it must be set before either
        /// choice is made.
        /// </summary>
        public Func<CancellationToken, Task> Request;
        /// <summary>
        /// Minimum number of keys the vehicle needs after an erase.
        /// </summary>
        public int _keysRequired;

        /// <summary>
        /// Text form of _keysRequired, built once in the constructor and used in the erase prompts
        /// and messages.
        /// </summary>
        public String minKeysRequiredString;
        /// <summary>
        /// Set to "2" for erase and "3" for program when the choice is made, before any access step
        /// runs.
        /// </summary>
        public String AccessReason;
        public KeyProgrammingUtils _utils;
        /// <summary>
        /// Set once the access step has unlocked the modules (GrantAccess), so later erase or
        /// program selections of the same run skip that step.
        /// </summary>
        public Boolean _securityAccessGranted;

        /// <summary>
        /// The NASTF key token of a user who is not a dealer, asked once per run.
        /// </summary>
        protected string KeyToken;

        /// <summary>
        /// Labels are translated once, when the object is built. OnExecuteSelectClicked matches the
        /// selected item against these same strings, so the menu and the switch must share these
        /// fields.
        /// </summary>
        private string CountKeys = LocalizationExtensions.Translate(Translations.CountKeys),
                     EraseKeys = LocalizationExtensions.Translate(Translations.EraseKeys),
                     ProgramKeys = LocalizationExtensions.Translate(Translations.ProgramKeys),
                     Exit = LocalizationExtensions.Translate(Translations.Exit);

        /// <summary>
        /// Rebuilt by each DisplayOptions call. OnExecuteSelectClicked reads its Item to pick the
        /// branch.
        /// </summary>
        private SelectionViewModel selectionViewModel;

        public PatsBase(ToolInformation toolInformation, KeyProgrammingUtils utils, int keysRequired) : base(toolInformation)
        {
            _utils = utils;
            _keysRequired = keysRequired;
            minKeysRequiredString = _keysRequired.ToString();
        }

        public void SetTask(Func<CancellationToken, Task> task)
        {
            Request = task;
        }

        /// <summary>
        /// Starts the tool at the key operations menu.
        /// </summary>
        public override void Run()
        {
            base.Run();
            // The returned task is discarded, so Run returns without waiting for the menu page to
            // be shown.
            _ = DisplayOptions();
        }

        /// <summary>
        /// Executes when the 'Execute' button is clicked.
        /// </summary>
        private async void OnExecuteSelectClicked()
        {
            var newFlowObjects = new List<FlowObject>();

            switch (selectionViewModel.Item)
            {
                case var selected when selected == CountKeys:
                    {
                        var instructions = new FlowInstructions(TITLE, LocalizationExtensions.Translate(Translations.PatsKeyCountIntro), OK);
                        var progress = new FlowProgress(LocalizationExtensions.Translate(Translations.CountKeys), ProgressType.Automatic, 1000, ReadNumberOfKeysProgrammed);
                        AddList(new List<FlowObject>() { instructions, progress });
                    }
                    break;

                case var selected when selected == EraseKeys:
                    {
                        var questionFlow = new FlowQuestion(LocalizationExtensions.Translate(Translations.EraseKeysIntro) + "   \t" + minKeysRequiredString +
                        " \n" + LocalizationExtensions.Translate(Translations.ContinueQuestion), TITLE);
                        var progress = new FlowProgress(LocalizationExtensions.Translate(Translations.ErasingKeys), ProgressType.Automatic, 1000, EraseIgnitionKeys);
                        AccessReason = "2";

                        if (!_securityAccessGranted)
                        {
                            // The access step gets its own progress page and is queued ahead of
                            // the question, so the user confirms the erase only after access has
                            // run.
                            var accessProgress = new FlowProgress(LocalizationExtensions.Translate(Translations.RequestingSecurityAccess), ProgressType.Automatic, 10000, Request);
                            newFlowObjects = new List<FlowObject>() { accessProgress, questionFlow, progress };
                        }
                        else
                        {
                            newFlowObjects = new List<FlowObject>() { questionFlow, progress };
                        }
                    }
                    break;

                case var selected when selected == ProgramKeys:
                    {
                        var instructions = new FlowInstructions(TITLE, LocalizationExtensions.Translate(Translations.ProgramKeyInst), OK);
                        var progress = new FlowProgress(LocalizationExtensions.Translate(Translations.ProgrammingKey), ProgressType.Automatic, 100000, null, CompleteProgramKey);
                        AccessReason = "3";

                        if (!_securityAccessGranted)
                        {
                            // Same ordering as for erase: access first, then the instructions and
                            // the programming step.
                            var accessProgress = new FlowProgress(LocalizationExtensions.Translate(Translations.RequestingSecurityAccess), ProgressType.Automatic, 10000, Request);
                            newFlowObjects = new List<FlowObject>() { accessProgress, instructions, progress };
                        }
                        else
                        {
                            newFlowObjects = new List<FlowObject>() { instructions, progress };
                        }
                    }
                    break;

                case var selected when selected == Exit:
                    {
                        ApplicationExit();
                        // With no step queued, the flow ends at the toolbox.
                        DisplayFlow();
                    }
                    break;

                default:
                    break;
            }

            // An empty list means nothing new to queue, as on Exit, so AddList is skipped.
            if (newFlowObjects.Count > 0) { AddList(newFlowObjects); }
        }

        private async Task ReadNumberOfKeysProgrammed(CancellationToken ct)
        {
            Byte numOfKeys = 255;
            VirtualNetwork network = VirtualNetworkLocator.Instance;

            // Cancellation is checked before the read. On cancel, tester present stops and only
            // ToolsModule returns to its default session.
            if (ct.IsCancellationRequested)
            {
                Log.Info("User cancelled the PATS operation at reading number of keys programmed!");
                this._utils.Bcm.Network.StopFunctionalTesterPresent();
                await KeyProgrammingUtils.ToolsModule.ReturnToDefaultSession();
                ct.ThrowIfCancellationRequested();
                return;
            }

            numOfKeys = await _utils.RequestNumberOfKeysProgrammed(KeyProgrammingUtils.ToolsModule);

            // A failed read shows an alert and brings the menu back, so the user can retry without
            // leaving the tool.
            if (numOfKeys == 255)  //Unable to read number of keys programmed
            {
                await Microsoft.Maui.Controls.Application.Current.MainPage.DisplayAlert(LocalizationExtensions.Translate(Translations.Error),
                                     LocalizationExtensions.Translate(Translations.KeyNumReadError), LocalizationExtensions.Translate(Translations.OK));
                await DisplayOptions();

            }
            else
            {
                Log.Info("The number of keys programmed to " + KeyProgrammingUtils.ToolsModule.Name + " is " + numOfKeys.ToString());

                // The count is shown with Continue wired to DisplayOptions, which returns to the
                // menu.
                AddFlowObject(new FlowInstructions(TITLE, LocalizationExtensions.Translate(Translations.NumberOfKeysProgrammed) + ": " + numOfKeys, CONTINUE, DisplayOptions));
            }
        }

        /// <summary>
        /// Programs one key and, on success, pushes a question page whose Yes runs this method
        /// again with the same token, so each Yes programs one more key. A failure ends the tool.
        /// </summary>
        private async Task CompleteProgramKey(CancellationToken ct)
        {
            // The program request is sent before cancellation is checked, so a cancel only stops
            // the keys that come after it.
            Boolean programCheck = await _utils.ProgramKey();

            if (ct.IsCancellationRequested)
            {
                Log.Info("User cancelled the PATS operation at Programming Keys");
                this._utils.Bcm.Network.StopFunctionalTesterPresent();
                await KeyProgrammingUtils.ToolsModule.ReturnToDefaultSession();
                ct.ThrowIfCancellationRequested();
                return;
            }


            if (programCheck)
            {
                Log.Info("Keys Programmed Successfully");

                await Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.PushAsync(new QuestionView(new QuestionViewModel
                {
                    Title = TITLE,
                    Question = LocalizationExtensions.Translate(Translations.ProgramKeySuccess),
                    YesClicked = new Command(async () =>
                    {
                        await CompleteProgramKey(ct);
                    })
                }));
            }
            else
            {
                Log.Error("Programming the keys failed in PATS");
                ApplicationErrorAndExit(LocalizationExtensions.Translate(Translations.ProgramKeyFailed), "null", "null");
            }
        }

        private async Task EraseIgnitionKeys(CancellationToken ct)
        {
            // Cancellation is checked before the erase is sent. Once the keys are erased, a cancel
            // no longer stops delivery mode from being written.
            if (ct.IsCancellationRequested)
            {
                Log.Info("User cancelled the PATS operation at Erasing Keys");
                this._utils.Bcm.Network.StopFunctionalTesterPresent();
                await KeyProgrammingUtils.ToolsModule.ReturnToDefaultSession();
                ct.ThrowIfCancellationRequested();
                return;
            }

            Boolean erased = await _utils.EraseKeys();

            if (erased)
            {
                Log.Info("Keys Erased successfully");

                var deliveryMode = await _utils.WriteDeliveryMode();
                if (!deliveryMode)
                {
                    ApplicationErrorAndExit(LocalizationExtensions.Translate(Translations.DeliveryModeFailed), "null", "null");
                }
                else
                {
                    Log.Info("Write Delivery Mode Successful in PATS Erase Keys Operation");
                    string msg = LocalizationExtensions.Translate(Translations.KeyEraseSuccess) + " " + minKeysRequiredString + " " + LocalizationExtensions.Translate(Translations.Keys);
                    var successInstruction = new FlowInstructions(TITLE, msg, OK);

                    // With no keys required, confirming goes straight to the recount, which then
                    // passes unless the read fails. Otherwise the user is first led through
                    // programming _keysRequired keys.
                    if (_keysRequired > 0)
                    {
                        successInstruction.SetTask(programMinimumKey);
                    }
                    else
                    {
                        successInstruction.SetTask(EraseKeysProgrammedFinished);
                    }

                    AddList(new List<FlowObject>() { successInstruction });
                }

            }
            else
            {
                ApplicationErrorAndExit(LocalizationExtensions.Translate(Translations.KeyEraseFailed), "null", "null");
            }
        }

        /// <summary>
        /// Builds one instruction per required key and queues them all. For example, _keysRequired
        /// 4 gives the first-key step, the second-key step and two copies of the second, four steps
        /// in all. Both callers come here only with _keysRequired above 0.
        /// </summary>
        private async Task programMinimumKey()
        {
            var flowObjects = new List<FlowObject>();

            var keylessInst = new FlowInstructions(TITLE, LocalizationExtensions.Translate(Translations.KeylessEraseProgramOne) + "\n\n"
            + LocalizationExtensions.Translate(Translations.KeyEraseProgramOne), NEXT);
            var keyProgramInst = new FlowInstructions(TITLE, LocalizationExtensions.Translate(Translations.KeylessEraseProgramTwo) + " \n\n" + LocalizationExtensions.Translate(Translations.KeyEraseProgramTwo), OK);

            // With one key required, only the first instruction is shown; each key past the second
            // gets the second key's instruction again.
            switch (_keysRequired)
            {
                case 1:
                    flowObjects = new List<FlowObject>() { keylessInst };
                    break;
                case 2:
                    flowObjects = new List<FlowObject>() { keylessInst, keyProgramInst };
                    break;
                default:
                    flowObjects = new List<FlowObject>() { keylessInst, keyProgramInst };
                    for (int key = 3; key <= _keysRequired; key++)
                        flowObjects.Add(new FlowInstructions(TITLE, keyProgramInst.Text, OK));
                    break;
            }

            // Each key is programmed as the user confirms its instruction. Only the last instruction
            // does the recount, so the check runs after every required key has been presented.
            foreach (var keyInst in flowObjects)
                keyInst.SetTask(async () => { await _utils.ProgramKey(); DisplayFlow(); });
            flowObjects.Last().SetTask(async () => { await _utils.ProgramKey(); await EraseKeysProgrammedFinished(); });
            AddList(flowObjects);
        }

        /// <summary>
        /// Recounts keys on ToolsModule after the guided programming. For example, with
        /// _keysRequired 3, a count of 2 asks whether to try again, and Yes queues the whole guided
        /// list again; 3 or more shows success and then the ignition-off step.
        /// </summary>
        private async Task EraseKeysProgrammedFinished()
        {
            byte numOfProgrammedKeys = await _utils.RequestNumberOfKeysProgrammed(KeyProgrammingUtils.ToolsModule);

            // A failed read returns 255: the key count is unknown, so the error is shown and the
            // tool exits rather than reporting success.
            if (numOfProgrammedKeys == 255)
            {
                ApplicationErrorAndExit(LocalizationExtensions.Translate(Translations.KeyNumReadError), "null", "null");
            }
            else if (numOfProgrammedKeys < _keysRequired)
            {
                // The alert is posted to the main thread and this method returns without waiting
                // for the answer.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    bool answer = await Microsoft.Maui.Controls.Application.Current.MainPage.DisplayAlert(LocalizationExtensions.Translate(Translations.Confirmation), " " + minKeysRequiredString +
                    " " + LocalizationExtensions.Translate(Translations.MinimumKeyProgramError), LocalizationExtensions.Translate(Translations.Yes), LocalizationExtensions.Translate(Translations.No));

                    if (answer)
                    {
                        await programMinimumKey();
                    }
                    else
                    {
                        // No pops back to the root page.
                        await Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.PopToRootAsync();
                    }

                });
            }
            else
            {
                var successInstruction = new FlowInstructions(TITLE, LocalizationExtensions.Translate(Translations.EraseProgramKeySuccess), OK);
                var ignitionOffInstruction = new FlowInstructions(TITLE, LocalizationExtensions.Translate(Translations.IgnitionStatus) + ": " + LocalizationExtensions.Translate(Translations.IgnitionOff), OK);

                AddList(new List<FlowObject>() { successInstruction, ignitionOffInstruction });
            }
        }

        /// <summary>
        /// Builds a new menu with Count Keys preselected; its select command runs
        /// OnExecuteSelectClicked.
        /// </summary>
        public async Task DisplayOptions()
        {
            selectionViewModel = new SelectionViewModel
            {
                Title = TITLE,
                SelectionItems = new List<string>() { CountKeys, EraseKeys, ProgramKeys, Exit },

                Item = CountKeys,

                SelectClicked = new Command(OnExecuteSelectClicked)
            };
            await Navigate(new SelectionView(selectionViewModel));
        }

        /// <summary>
        /// The access step: for a user who is not a dealer the NASTF key token first, then each
        /// module unlocked in turn. A module that refuses, or a security service that fails, ends
        /// the tool with the reason.
        /// </summary>
        protected async Task GrantAccess(Func<Module, Task<bool>> unlock, params Module[] modules)
        {
            try
            {
                // A cancelled login has already ended the tool in RequestKeyToken, so this returns
                // without granting access.
                if (!await RequestKeyToken())
                    return;
                foreach (var module in modules)
                {
                    // Modules are unlocked in the order given. The first refusal stops the loop,
                    // so the remaining modules are not asked.
                    if (!await unlock(module))
                    {
                        Log.Error("Security access denied by " + module.Name);
                        ApplicationErrorAndExit(LocalizationExtensions.Translate(Translations.SecurityAccessDenied));
                        return;
                    }
                }
                _securityAccessGranted = true;
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                ApplicationErrorAndExit(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Dealers need no key token. Others log in to NASTF over the current step; cancelling the
        /// login leaves the tool. False when the user cancelled.
        /// </summary>
        private async Task<bool> RequestKeyToken()
        {
            // The token is kept in KeyToken, so after one login every later access step in the
            // same run skips it.
            if (App.User.UserType == UserType.DEALER || KeyToken != null)
                return true;

            // The login page reports back through commands; the completion source turns that
            // report into a task this method can await. TrySetResult ignores any report after the
            // first.
            var login = new TaskCompletionSource<string>();
            // The login view model receives the VIN from the shared network's vehicle information.
            var viewModel = new NASTFLoginViewModel(VirtualNetworkLocator.Instance.VehicleInformation.Vin)
            {
                // A login leaves its progress page over the login page.
                LoginCompleted = new Command(async token => { await Pop(2); login.TrySetResult((string)token); }),
                UserCanceled = new Command(async () => { await Pop(1); login.TrySetResult(null); })
            };
            await Navigate(new NASTFLoginView(viewModel));
            KeyToken = await login.Task;

            if (KeyToken == null)
            {
                Log.Info("User cancelled the NASTF login in PATS");
                ApplicationExit();
                // The page stack is changed on the main thread.
                await MainThread.InvokeOnMainThreadAsync(() => Shell.Current.Navigation.PopToRootAsync());
            }
            return KeyToken != null;
        }

        /// <summary>
        /// Pops the given number of pages one after another on the main thread, waiting for each
        /// pop before the next.
        /// </summary>
        private static Task Pop(int pages) => MainThread.InvokeOnMainThreadAsync(async () =>
        {
            for (int i = 0; i < pages; i++)
                await Shell.Current.Navigation.PopAsync();
        });

        /// <summary>
        /// Shows the error first, then returns the modules to default. The trace and
        /// inner-exception arguments default to the string "null", not to a null reference.
        /// </summary>
        public void ApplicationErrorAndExit(string reason = "Unknown", string StackTrace = "null", string InnerException = "null")
        {
            ApplicationError(reason, StackTrace, InnerException);
            ApplicationExit();
        }

        /// <summary>
        /// Being async void, it cannot be awaited, so callers carry on while sessions are still
        /// closing. The BCM and PCM always return to default, RFA and IPC only when present, and
        /// tester present is stopped last.
        /// </summary>
        public async void ApplicationExit()
        {
            await _utils.Bcm.ReturnToDefaultSession();
            await _utils.Pcm.ReturnToDefaultSession();

            if (_utils.Rfa != null)
            {
                await _utils.Rfa.ReturnToDefaultSession();
            }

            if (_utils.Ipc != null)
            {
                await _utils.Ipc.ReturnToDefaultSession();
            }

            _utils.Bcm.Network.StopFunctionalTesterPresent();
        }
    }
}
