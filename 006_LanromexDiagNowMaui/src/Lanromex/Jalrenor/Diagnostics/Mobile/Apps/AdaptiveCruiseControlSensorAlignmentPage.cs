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

            string message1 = $"{WillAlignComponents.Translate()}\r\n\r\n" +
                $"{DriveOnPublicRoad.Translate()}\r\n\r\n" +
                $"{OriginalSettingInitialize.Translate()}\r\n\r\n" +
                $"{WishToContinue.Translate()}";

            string message2 = $"{MustDriveOnPublicRoad.Translate()}\r\n\r\n" +
                $"{TimeTaken.Translate()}\r\n\r\n" +
                $"{BargraphWillIncrement.Translate()}\r\n\r\n" +
                $"{TestMayAbort.Translate()}\r\n\r\n" +
                $"{SystemMustBeDisabled.Translate()}\r\n\r\n" +
                $"{StartEngine.Translate()}";

            FlowQuestion question1 = new FlowQuestion(TITLE, message1, null);
            FlowInstructions instruct = new FlowInstructions(TITLE, message2, OK, null);
            FlowProgress progress = new FlowProgress(TITLE, ProgressType.Automatic, 5000, NetworkCall);
            AddList(new List<FlowObject> { question1, instruct, progress });
        }

        public async Task NetworkCall(CancellationToken ct)
        {
            string message3 = $"{CruiseControlSuccessful.Translate()}";
            string message4 = $"{TurnIgnitionOff.Translate()}";
            FlowInstructions instruct1 = new FlowInstructions(TITLE, message3, OK, null);
            FlowInstructions instruct2 = new FlowInstructions(TITLE, message4, OK, null);
            AddList(new List<FlowObject> { instruct1, instruct2 });
        }
    }
}
