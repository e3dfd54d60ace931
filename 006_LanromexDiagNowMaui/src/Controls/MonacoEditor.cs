/*
 * Hosts a Monaco code editor page in a WebView and moves text between C# and the page's script.
 * Text set before the page finishes loading is held in _text and applied once navigation succeeds;
 * the successful load also applies the theme that matches the app's light or dark setting. Text
 * crosses both ways as base64 of its UTF-8 bytes, made and read by the two static helpers. When
 * the system clipboard changes while the editor has focus, the clipboard is overwritten with the
 * editor's current selection unless it already holds that text.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Controls;

namespace Lanromex.DiagNow.Maui.Controls
{
    public class MonacoEditor : WebView
    {
        /// <summary>
        /// Set only after a successful navigation; until then GetText returns an empty string and
        /// SetText only stores its argument.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// Only the latest text passed before load is kept, because each earlier call overwrites
        /// it.
        /// </summary>
        private string _text;

        public MonacoEditor()
        {
            Navigated += MonacoEditor_Navigated;
            // The editor page, a package asset of the app (Resources/Raw/monaco/index.html).
            Source = "monaco/index.html";
            Margin = 0;
            Microsoft.Maui.ApplicationModel.DataTransfer.Clipboard.Default.ClipboardContentChanged += Default_ClipboardContentChanged;
            
        }

        private async void Default_ClipboardContentChanged(object? sender, EventArgs e)
        {
            string hasFocus = await EvaluateJavaScriptAsync("editor.hasTextFocus();");
            // The script's boolean result comes back as a string, so it is compared with "true".
            if (hasFocus == "true")
            {
                // btoa takes characters up to U+00FF only, so the selection goes as its UTF-8 bytes,
                // which Base64Decode reads back.
                string selection = await EvaluateJavaScriptAsync("btoa(Array.from(new TextEncoder().encode(editor.getModel().getValueInRange(window.editor.getSelection())), b => String.fromCharCode(b)).join(''));");
                string selectionText = Base64Decode(selection);
                var txt = await Clipboard.Default.GetTextAsync();
                // Writing only on a difference ends the loop: the write changes the clipboard and
                // raises this handler again, but the texts then match.
                if (txt != selectionText)
                    await Clipboard.Default.SetTextAsync(selectionText);
            }
        }

        private void MonacoEditor_Navigated(object? sender, WebNavigatedEventArgs e)
        {
            if (e.Result == WebNavigationResult.Success)
            {
                _loaded = true;
                // Both arguments may be null because this handler never reads them.
                Current_RequestedThemeChanged(null, null);
                // Pending empty text is skipped, so the editor keeps whatever content the page
                // starts with.
                if (!string.IsNullOrEmpty(_text))
                {
                    SetText(_text);
                    _text = null;
                }
            }
        }

        private async void Current_RequestedThemeChanged(object? sender, AppThemeChangedEventArgs e)
        {
            if (Application.Current.RequestedTheme == AppTheme.Dark)
                await EvaluateJavaScriptAsync("editor.updateOptions({theme: 'vs-dark'});");
            else
                await EvaluateJavaScriptAsync("editor.updateOptions({theme: 'vs-light'});");
        }

        public async Task<string> GetText()
        {
            if (_loaded)
            {
                string text = await EvaluateJavaScriptAsync("btoa(Array.from(new TextEncoder().encode(editor.getValue()), b => String.fromCharCode(b)).join(''));");
                var result = Base64Decode(text);
                if (!string.IsNullOrEmpty(result))
                    return result;
                return string.Empty;
            }
            return string.Empty;
        }

        public async void SetText(string text)
        {
            if (!_loaded)
            {
                _text = text;
                return;
            }

            string encodedText = Base64Encode(text);
            // The text crosses into script as base64 inside a single-quoted literal, so quotes,
            // backslashes and newlines in it cannot break the call; atob yields its UTF-8 bytes,
            // which TextDecoder turns back into the text.
            await EvaluateJavaScriptAsync("editor.setValue(new TextDecoder().decode(Uint8Array.from(atob('" + encodedText + "'), c => c.charCodeAt(0))));");
        }
        private static string Base64Encode(string plainText)
        {
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// For example, "aGk=" decodes to the bytes 0x68 0x69, which UTF-8 reads as "hi".
        /// </summary>
        private static string Base64Decode(string base64EncodedData)
        {
            var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
            return Encoding.UTF8.GetString(base64EncodedBytes);
        }
    }
}
