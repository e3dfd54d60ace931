/*
 * Runs the entry stage of the key programming tool. It checks the ignition, opens diagnostic
 * sessions on the vehicle modules, reads the security type and the minimum key count, and picks
 * the module that reports the key count. It then starts a timed or coded access flow. The
 * constructor takes the modules from the shared virtual network and wraps them in one
 * KeyProgrammingUtils, and every later step works through that object. GetSecurityType must run
 * before GetKeyModule, because GetKeyModule reads the isRFA and isIPC flags that GetSecurityType
 * sets. The chosen module is left in the static KeyProgrammingUtils.ToolsModule for the flows that
 * follow.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanromex.Jalrenor.Comms.Utilities;
using Lanromex.Jalrenor.Comms.Domain.Models;
using Lanromex.DiagNow.Maui.Apps.Abstractions;
using Lanromex.DiagNow.Maui.Data.Models;
using Lanromex.DiagNow.Maui.Helpers;
using Lanromex.DiagNow.Maui.Localizations;
using Lanromex.DiagNow.Maui.Resources.Localizations;
using Lanromex.DiagNow.Maui.Templates;
using Lanromex.DiagNow.Maui.TemplatesViewModels;
using MetroLog;
using Lanromex.Jalrenor.Comms.Enumerations;
using System.Linq.Expressions;
using System.Threading;

namespace Lanromex.DiagNow.Maui.Apps.KeyProgramming
{
    public class PATSPage : BaseFlow
    {
        private static readonly ILogger Log = LoggerFactory.GetLogger(nameof(PATSPage));

        /// <summary>
        /// Each flag is set only when its module accepted the session request in GetSecurityType.
        /// While a flag is false, the key-count fallbacks skip that module even if it is fitted and
        /// responding.
        /// </summary>
        private Boolean isIPC = false;
        private Boolean isRFA = false;
        /// <summary>
        /// Read in GetSecurityType. Timed leads to timed access when both timed codes come back;
        /// any other value leads to coded access.
        /// </summary>
        private SecurityType securityType;
        /// <summary>
        /// Handed to the access flow. 255 means no module gave a count, and GetSecurityType stops
        /// with an error in that case, so a value passed on is never 255.
        /// </summary>
        private int minimumNumberOfKeyRequired;
        VirtualNetwork network;
        Module pcm, bcm, rfa;
        /// <summary>
        /// Built once in the constructor and passed to whichever access flow is started, so the
        /// follow-on flow works with the same module objects.
        /// </summary>
        private KeyProgrammingUtils keyprogrammingUtils;

        public PATSPage(ToolInformation information) : base(information)
        {
            // When no network is set, no modules or utils object are built, and
            // keyprogrammingUtils stays null.
            network = VirtualNetworkLocator.Instance;

            if (network != null)
            {
                pcm = network.Module(0x7E0);
                bcm = network.Module(0x726);
                rfa = network.Module(0x731);
                Module ipc = network.Module(0x720);
                // The IPC module is kept only inside the utils object and is read back later
                // through keyprogrammingUtils.Ipc.
                keyprogrammingUtils = new KeyProgrammingUtils(pcm, bcm, rfa, ipc);
            }
        }

        public override void Run()
        {
            base.Run();

            InitializeApp();
        }

        /// <summary>
        /// Initializes the application flow.
        /// </summary>
        private void InitializeApp()
        {
            // The Continue button runs CheckIgnitionStatus, which moves the flow on only when the
            // ignition check returns true.
            var instructions = new FlowInstructions(TITLE, LocalizationExtensions.Translate(Translations.IgnitionStatus) + ": " + LocalizationExtensions.Translate(Translations.IgnitionOnEngineOff), CONTINUE, CheckIgnitionStatus);
            // Both steps go into the flow list in this order. The progress step passes a
            // cancellation token to GetSecurityType.
            var flowObjects = new List<FlowObject>() { instructions, new FlowProgress(TITLE, ProgressType.Automatic, 3000, LocalizationExtensions.Translate(Translations.GatheringVehicleInfo), GetSecurityType) }; //Check Ignition State and Gather Security Type

            AddList(flowObjects);
        }

        /// <summary>
        /// Opens sessions, reads the security type and the minimum key count, chooses the key
        /// module, and starts the matching access flow. Any early stop shows an error and returns
        /// without starting a flow.
        /// </summary>
        private async Task GetSecurityType(CancellationToken ct)
        {
            // Tester present is started on the BCM's network before any session request. It is
            // stopped on the failure and cancel paths here, and by the exit handling of the later
            // flows.
            keyprogrammingUtils.Bcm.Network.StartFunctionalTesterPresent();

            Boolean bcmResp = await keyprogrammingUtils.Bcm.EnterDiagnosticSessionControlAsync();
            // The PCM session is only requested when the BCM session opened. If either fails,
            // tester present is stopped, both return to the default session and the error is shown.
            Boolean pcmResp = bcmResp;

            if (pcmResp)
            {
                pcmResp = await keyprogrammingUtils.Pcm.EnterDiagnosticSessionControlAsync();
            }

            if (pcmResp)
            {

                Log.Info("BCM and PCM have entered Diagnostic Session 03 successfully in PATS");

                // RFA and IPC are optional. Each is asked for a session only when it exists, is
                // fitted and responds, and a refused session leaves its flag false instead of
                // failing the run.
                if ((keyprogrammingUtils.Rfa != null) && (keyprogrammingUtils.Rfa.Equipped) && (keyprogrammingUtils.Rfa.IsResponding))
                {
                    Boolean rfaResp = await keyprogrammingUtils.Rfa.EnterDiagnosticSessionControlAsync();

                    if (rfaResp)
                    {
                        Log.Info("RFA has entered Diagnostic Session 03 successfully in PATS");
                        isRFA = true;
                    }
                }

                if ((keyprogrammingUtils.Ipc != null) && (keyprogrammingUtils.Ipc.Equipped) && (keyprogrammingUtils.Ipc.IsResponding))
                {
                    Boolean ipcResp = await keyprogrammingUtils.Ipc.EnterDiagnosticSessionControlAsync();

                    if (ipcResp)
                    {
                        Log.Info("IPC has entered Diagnostic Session 03 successfully in PATS");
                        isIPC = true;
                    }
                }

                VirtualNetwork network = VirtualNetworkLocator.Instance;

                // Both reads finish before cancellation is checked, so a cancel during them takes
                // effect only afterwards.
                securityType = await keyprogrammingUtils.RequestSecurityType();

                // The minimum key count is tried on modules in turn: the BCM, then RFA and IPC
                // when their sessions opened, then the PCM, with 255 moving on to the next. For
                // example, BCM 255, RFA not open and IPC 2 gives 2, and the PCM is never asked.
                minimumNumberOfKeyRequired = await keyprogrammingUtils.RequestMinimumNumberOfKeysRequired(network.Module(0x726));

                // On cancel, both sessions return to default, and ThrowIfCancellationRequested
                // then throws OperationCanceledException, which ends the task.
                if (ct.IsCancellationRequested)
                {
                    Log.Info("User cancelled the PATS operation at GetSecurityType Function Call");
                    keyprogrammingUtils.Bcm.Network.StopFunctionalTesterPresent();
                    await keyprogrammingUtils.Bcm.ReturnToDefaultSession();
                    await keyprogrammingUtils.Pcm.ReturnToDefaultSession();
                    ct.ThrowIfCancellationRequested();
                    return;
                }

                if ((minimumNumberOfKeyRequired == 255) && (isRFA))
                {
                    minimumNumberOfKeyRequired = await keyprogrammingUtils.RequestMinimumNumberOfKeysRequired(network.Module(0x731));
                }

                if ((minimumNumberOfKeyRequired == 255) && (isIPC))
                {
                    minimumNumberOfKeyRequired = await keyprogrammingUtils.RequestMinimumNumberOfKeysRequired(keyprogrammingUtils.Ipc);
                }

                if (minimumNumberOfKeyRequired == 255)
                {
                    minimumNumberOfKeyRequired = await keyprogrammingUtils.RequestMinimumNumberOfKeysRequired(keyprogrammingUtils.Pcm);
                }

                // No module gave a count, so the error is shown and no access flow is started.
                if (minimumNumberOfKeyRequired == 255)
                {
                    Log.Info("Unable to determine Minimum Number of Keys in any PATS Module");
                    ApplicationError(LocalizationExtensions.Translate(Translations.MinimumKeysNotDetermined), "null", "null");
                    return;
                }
                else { Log.Info("The minimum number of Keys programmed is " + minimumNumberOfKeyRequired.ToString()); }

                // GetKeyModule sets the static ToolsModule as a side effect. The log below reads
                // it, and the count and erase steps in PatsBase use it.
                var keyModuleDetermined = await GetKeyModule(ct);

                if (keyModuleDetermined)
                {
                    Log.Info("PATS Key Module is " + KeyProgrammingUtils.ToolsModule.Name);
                    // Timed access needs codes from both the PCM and the BCM. If either code is
                    // null, the coded access flow is used instead.
                    if (securityType == SecurityType.Timed)
                    {
                        var pcmCode = await keyprogrammingUtils.RequestTimedSecurityCode(keyprogrammingUtils.Pcm);
                        var bcmCode = await keyprogrammingUtils.RequestTimedSecurityCode(keyprogrammingUtils.Bcm);

                        if ((pcmCode == null) || (bcmCode == null))
                        {
                            Log.Info("Entering the Gsevin Coded Access Flow as there is no Pcm & Bcm Codes detected in Timed Access Flow");
                            new CodedAccess(information, keyprogrammingUtils, minimumNumberOfKeyRequired).Run();
                        }
                        else
                        {
                            Log.Info("Entering the Timed Access Flow");
                            new TimedAccess(information, keyprogrammingUtils, minimumNumberOfKeyRequired).Run();
                        }
                    }
                    else
                    {
                        Log.Info("Entering the coded access flow");
                        new CodedAccess(information, keyprogrammingUtils, minimumNumberOfKeyRequired).Run();
                    }
                }
            }
            else
            {
                keyprogrammingUtils.Bcm.Network.StopFunctionalTesterPresent();
                await keyprogrammingUtils.Bcm.ReturnToDefaultSession();
                await keyprogrammingUtils.Pcm.ReturnToDefaultSession();
                ApplicationError("Cannot enter the diagnostic session of the BCM and PCM", "null", "null");
            }
        }

        /// <summary>
        /// Finds the module that reports the number of programmed keys, trying the BCM, then RFA
        /// and IPC when their sessions opened, then the PCM. The last module asked is left in
        /// KeyProgrammingUtils.ToolsModule. When every module answers 255, it shows an error and
        /// returns false.
        /// </summary>
        private async Task<Boolean> GetKeyModule(CancellationToken ct)
        {
            Byte numOfKeys = 255;

            numOfKeys = await keyprogrammingUtils.RequestNumberOfKeysProgrammed(keyprogrammingUtils.Bcm);
            // ToolsModule is set to each module as it is asked, so when every read fails it ends
            // on the PCM.
            KeyProgrammingUtils.ToolsModule = keyprogrammingUtils.Bcm;

            if ((numOfKeys == 255) && (isRFA))
            {
                // Cancellation is checked only before each fallback read, so a count from the BCM
                // returns true without any check.
                if (ct.IsCancellationRequested)
                {
                    Log.Info("User cancelled PATS at determing the key module");
                    // At this point ToolsModule is still the BCM, so tester present is stopped on
                    // the BCM's network.
                    KeyProgrammingUtils.ToolsModule.Network.StopFunctionalTesterPresent();
                    await keyprogrammingUtils.Bcm.ReturnToDefaultSession();
                    await keyprogrammingUtils.Pcm.ReturnToDefaultSession();
                    await keyprogrammingUtils.Rfa.ReturnToDefaultSession();
                    ct.ThrowIfCancellationRequested();
                    return false;
                }

                numOfKeys = await keyprogrammingUtils.RequestNumberOfKeysProgrammed(keyprogrammingUtils.Rfa);
                KeyProgrammingUtils.ToolsModule = keyprogrammingUtils.Rfa;
            }

            if ((numOfKeys == 255) && (isIPC))
            {
                if (ct.IsCancellationRequested)
                {
                    Log.Info("User cancelled PATS at determing the key module");
                    KeyProgrammingUtils.ToolsModule.Network.StopFunctionalTesterPresent();
                    await keyprogrammingUtils.Bcm.ReturnToDefaultSession();
                    await keyprogrammingUtils.Pcm.ReturnToDefaultSession();
                    await keyprogrammingUtils.Ipc.ReturnToDefaultSession();
                    ct.ThrowIfCancellationRequested();
                    return false;
                }

                numOfKeys = await keyprogrammingUtils.RequestNumberOfKeysProgrammed(keyprogrammingUtils.Ipc);
                KeyProgrammingUtils.ToolsModule = keyprogrammingUtils.Ipc;
            }

            if (numOfKeys == 255)
            {
                if (ct.IsCancellationRequested)
                {
                    Log.Info("User cancelled PATS at determing the key module");
                    KeyProgrammingUtils.ToolsModule.Network.StopFunctionalTesterPresent();
                    await keyprogrammingUtils.Bcm.ReturnToDefaultSession();
                    await keyprogrammingUtils.Pcm.ReturnToDefaultSession();
                    ct.ThrowIfCancellationRequested();
                    return false;
                }
                numOfKeys = await keyprogrammingUtils.RequestNumberOfKeysProgrammed(keyprogrammingUtils.Pcm);
                KeyProgrammingUtils.ToolsModule = keyprogrammingUtils.Pcm;
            }

            if (numOfKeys == 255)
            {
                Log.Info("Cannot determine the key programming module");
                ApplicationError("Cannot determine the Keys Programming Module", "null", "null");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs when the ignition instruction is confirmed. On success, DisplayFlow moves on to the
        /// queued steps; otherwise an error is shown.
        /// </summary>
        private async Task CheckIgnitionStatus()
        {
            Boolean ignition = await keyprogrammingUtils.CheckIgnitionStatus();

            if (ignition)
            {
                DisplayFlow();
            }
            else
            {
                Log.Error("Error in Ignition state");
                ApplicationError("Check the Ignition State.", "null", "null");
            }
        }
    }
}
