/*
 * Dialog modes with fixed codes; WEBVIEW_DIALOG_MODE is zero, the default.
 */
namespace NativeDialogModes
{
    public enum eModes
    {
        WEBVIEW_DIALOG_MODE = 0,
        FAST_APP_SWITCH_SHARE_DIALOG = 1
    }
}
