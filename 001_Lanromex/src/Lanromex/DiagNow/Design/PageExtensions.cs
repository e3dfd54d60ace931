/*
 * Extension methods that let a page show modal sheets with one or two buttons, typed Default,
 * Success, Warning or Error, and a cancellable loading sheet. The two-button overloads and the
 * one-button DisplayModal go through ModalWithResult, which pushes the sheet and waits until it
 * disappears before reading its Result. The other one-button variants only push the sheet and
 * finish as soon as it is shown. RemoveLoadingModal pops the topmost modal, so the loader has to
 * be on top when it is called.
 */
using Lanromex.DiagNow.Design.Components.Notifications;

namespace Lanromex.DiagNow.Design;

public static class PageExtensions
{
    /// <summary>
    /// The FunctionModal button that closed the sheet; None when it closed without a tap.
    /// </summary>
    public enum MaskKeyType { None, Trigger, Cancel, Softkey01, Softkey02, Softkey03, Softkey04, Softkey05, Softkey06 }

    public static async Task DisplayModal(this Page page, string title, string description, string accept)
    {
        await page.ModalWithResult(title, description, accept);
    }

    public static async Task<bool> DisplayModal(this Page page, string title, string description, string accept, string cancel)
    {
        return await page.ModalWithResult(title, description, accept, cancel);
    }

    public static async Task DisplaySuccessModal(this Page page, string title, string description, string accept)
    {
        // Completes once the sheet has been pushed, not when the user closes it.
        await page.Navigation.PushModalAsync(new Modal(title, description, accept, type: ModalType.Success));
    }

    public static async Task<bool> DisplaySuccessModal(this Page page, string title, string description, string accept, string cancel)
    {
        return await page.ModalWithResult(title, description, accept, cancel, ModalType.Success);
    }

    public static async Task DisplayWarningModal(this Page page, string title, string description, string accept)
    {
        await page.Navigation.PushModalAsync(new Modal(title, description, accept, type: ModalType.Warning));
    }

    public static async Task<bool> DisplayWarningModal(this Page page, string title, string description, string accept, string cancel)
    {
        return await page.ModalWithResult(title, description, accept, cancel, ModalType.Warning);
    }

    public static async Task DisplayErrorModal(this Page page, string title, string description, string accept)
    {
        await page.Navigation.PushModalAsync(new Modal(title, description, accept, type: ModalType.Error));
    }

    public static async Task<bool> DisplayErrorModal(this Page page, string title, string description, string accept, string cancel)
    {
        return await page.ModalWithResult(title, description, accept, cancel, ModalType.Error);
    }

    public static async Task DisplayLoadingModal(this Page page, string title, string description, string cancel, string cancelling, CancellationTokenSource cancellationToken, string icon = null)
    {
        // The token source is passed to the loader, so its cancel button can signal work that the
        // caller is running.
        await page.Navigation.PushModalAsync(new LoaderModal(title, description, icon, cancel, cancelling, cancellationToken));
    }

    public static async Task RemoveLoadingModal(this Page page)
    {
        // Pops whichever modal is on top of the stack, not necessarily the loader.
        await page.Navigation.PopModalAsync();
    }

    private static async Task<bool> ModalWithResult(this Page page, string title, string description, string accept, string cancel = null, ModalType type = ModalType.Default)
    {
        // AutoReset with an initial state of false, so the wait blocks until Disappearing sets the
        // handle once.
        var waitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
        var modalPage = new Modal(title, description, accept, cancel, type);
        modalPage.Disappearing += (obj, e) =>
        {
            waitHandle.Set();
        };

        await page.Navigation.PushModalAsync(modalPage);

        // The blocking WaitOne runs on a pool thread so that the caller's thread, usually the UI
        // thread, stays free to run the modal until it closes.
        await Task.Run(() => waitHandle.WaitOne());

        // Read only after Disappearing has fired, so it holds the value the Modal recorded for the
        // button that closed it.
        return modalPage.Result;
    }
}
