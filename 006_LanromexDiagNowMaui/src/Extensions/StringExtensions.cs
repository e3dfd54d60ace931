/*
 * Uses the string as a lookup key into App.Messages.
 */
namespace Lanromex.DiagNow.Maui.Extensions;

public static class StringExtensions
{
    public static string TranslateMneumonic(this string mnuemonic) => App.Messages.Get(mnuemonic);
}
