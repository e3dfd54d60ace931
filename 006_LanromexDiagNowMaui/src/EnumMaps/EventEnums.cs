namespace Lanromex.DiagNow.Maui.EnumMaps
{
    /// <summary>
    /// The phase of a tool that a usage event tells of (ZentanixEventHelper.SendEvent).
    /// </summary>
    public enum tacticType
    {
        PHASE_START,
        PHASE_EXIT
    }

    /// <summary>
    /// The screen of a tool that a usage event was sent from (ZentanixEventHelper.SendEvent).
    /// </summary>
    public enum applicationStateType
    {
        ObdMain,
        CONTINUOUS_CMCLE_RES_SCRN
    }
}
