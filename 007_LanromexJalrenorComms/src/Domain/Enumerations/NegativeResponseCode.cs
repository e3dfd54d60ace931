/*
 * Negative response codes reported by modules, plus two local non-standard values.
 */
namespace Lanromex.Jalrenor.Comms.Domain.Enumerations
{
    public enum NegativeResponseCode
    {
        GeneralReject = 0x10,
        /// <summary>
        /// Unassigned members count up from the previous value. ServiceNotSupported follows
        /// GeneralReject (0x10) and is 0x11, so ResponseTooLong is 0x14.
        /// </summary>
        ServiceNotSupported,
        SubFunctionNotSupported,
        IncorrectMessageLengthOrInvalidFormat,
        ResponseTooLong,
        BusyRepeatRequest = 0x21,
        ConditionsNotCorrect = 0x22,
        RequestSequenceError = 0x24,
        /// <summary>
        /// Counts up from 0x24, so this is 0x25 and the next member is 0x26.
        /// </summary>
        NoResponseFromSubnetComponent,
        FailurePreventsExecutionOfRequestAction,
        RequestOutOfRange = 0x31,
        SecurityAccessDenied = 0x33,
        InvalidKey = 0x35,
        /// <summary>
        /// Counts up from InvalidKey (0x35), so this is 0x36 and RequiredTimeDelayNotExpired is
        /// 0x37.
        /// </summary>
        ExceedNumberOfAttempts,
        RequiredTimeDelayNotExpired,
        UploadDownloadNotAccepted = 0x60,
        TransferDataSuspended = 0x71,
        GeneralProgrammingFailure,
        WrongBlockSequenceCounter,
        RequestCorrectlyReceivedResponsePending = 0x78,
        SubFunctionNotSupportedInActiveSession = 0x7E,
        /// <summary>
        /// Follows 0x7E, so this member is 0x7F.
        /// </summary>
        ServiceNotSupportedInActiveSession,
        RpmTooHigh = 0x81,
        RpmTooLow,
        EngineIsRunning,
        EngineIsNotRunning,
        EngineRunTimeTooLow,
        TemperatureTooHigh,
        TemperatureTooLow,
        VehicleSpeedTooHigh,
        VehicleSpeedTooLow,
        ThrottlePedalTooHigh,
        ThrottlePedalTooLow,
        TransmissionRangeNotInNeutral,
        TransmissionRangeNotInGear,
        BrakeSwitchNotClosed = 0x8F,
        ShifterLeverNotInPark,
        TorqueConverterClutchLocked,
        VoltageTooHigh,
        VoltageTooLow,
        //Non standard responses
        Success = 0,
        Default = 1
    }
}
