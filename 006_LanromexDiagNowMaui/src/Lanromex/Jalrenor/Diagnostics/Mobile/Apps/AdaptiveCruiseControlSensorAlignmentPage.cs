/*
 * Builds a guided flow for a tool with three steps: a question asking to continue, driving
 * instructions, and an automatic progress step. Run creates these steps and passes them to
 * AddList. NetworkCall is the progress step's callback and adds two more screens: a success
 * message and an instruction to turn the ignition off.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using static Lanromex.DiagNow.Maui.Localizations.LocalizationExtensions;
using static Lanromex.DiagNow.Maui.Resources.Localizations.Translations;
using Lanromex.DiagNow.Maui.Apps.Abstractions;
using Lanromex.DiagNow.Maui.Data.Models;
using Lanromex.DiagNow.Maui.TemplatesViewModels;

namespace Lanromex.Jalrenor.Diagnostics.Mobile.Apps
{
    public class AdaptiveCruiseControlSensorAlignmentPage : BaseFlow
    {
        public AdaptiveCruiseControlSensorAlignmentPage(ToolInformation tool) : base(tool)
        {
        }

        public override async void Run()
        {
            base.Run();

            // Each text joins several translated strings, with a blank line ("\r\n\r\n") between
            // them.
            string questionText = $"{WillAlignComponents.Translate()}\r\n\r\n" +
                $"{DriveOnPublicRoad.Translate()}\r\n\r\n" +
                $"{OriginalSettingInitialize.Translate()}\r\n\r\n" +
                $"{WishToContinue.Translate()}";

            string instructionsText = $"{MustDriveOnPublicRoad.Translate()}\r\n\r\n" +
                $"{TimeTaken.Translate()}\r\n\r\n" +
                $"{BargraphWillIncrement.Translate()}\r\n\r\n" +
                $"{TestMayAbort.Translate()}\r\n\r\n" +
                $"{SystemMustBeDisabled.Translate()}\r\n\r\n" +
                $"{StartEngine.Translate()}";

            FlowQuestion question = new FlowQuestion(TITLE, questionText, null);
            FlowInstructions instructions = new FlowInstructions(TITLE, instructionsText, OK, null);
            // The progress step gets ProgressType.Automatic, the value 5000 and NetworkCall as its
            // callback.
            FlowProgress progress = new FlowProgress(TITLE, ProgressType.Automatic, 5000, NetworkCall);
            AddList(new List<FlowObject> { question, instructions, progress });
        }

        /// <summary>
        /// Only builds and adds the two closing instruction screens. The cancellation token is
        /// never read, so cancelling does not stop this method.
        /// </summary>
        public async Task NetworkCall(CancellationToken ct)
        {
            string successText = $"{CruiseControlSuccessful.Translate()}";
            string ignitionOffText = $"{TurnIgnitionOff.Translate()}";
            FlowInstructions successInstruction = new FlowInstructions(TITLE, successText, OK, null);
            FlowInstructions ignitionOffInstruction = new FlowInstructions(TITLE, ignitionOffText, OK, null);
            AddList(new List<FlowObject> { successInstruction, ignitionOffInstruction });
        }
    }
}
