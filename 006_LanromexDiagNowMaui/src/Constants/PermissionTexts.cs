/*
 * Holds one shared PermissionTextsModel, created once when the class is first used.
 */
using Lanromex.DiagNow.Maui.Data.Models;

namespace Lanromex.DiagNow.Maui.Constants
{
    public static class PermissionTexts
    {
        public static PermissionTextsModel StaticValues { get; } = new PermissionTextsModel();
    }
}
