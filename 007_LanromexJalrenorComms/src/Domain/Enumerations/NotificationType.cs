/*
 * Progress stages reported to the user during network discovery, module pinging, code reading,
 * self tests and vehicle selection. It also covers failures such as a lost connection or a VIN
 * mismatch.
 */
namespace Lanromex.Jalrenor.Comms.Domain.Enumerations
{
    public enum NotificationType
    {
        DiscoveringNetwork,
        RetrievingVehicleInformation,
        BeginPingingModules,
        PingingModules,
        ReadingData,
        GainingAccess,
        NetworkTestComplete,
        OnDemandTest,
        ReadingTroubleCodes,
        RetrievingSnapshotData,
        RetrievingHistoricalCodes,
        RetrievingMode2,
        RetrievingMode7,
        SelfTestDone,
        UnableToReadVin,
        ConnectionLost,
        VinMismatch,
        SelectingVehicle,
        Done

    }
}
