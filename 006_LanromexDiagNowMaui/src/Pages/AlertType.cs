/*
 * Internal enum naming five alert kinds, from action sheet to no/yes alert.
 */
namespace Lanromex.DiagNow.Maui.Pages
{
    enum AlertType
    {
        ACTION_SHEET,
        PROMPT,
        MENU,
        ALERT_OK,
        ALERT_NO_YES
    }
}
