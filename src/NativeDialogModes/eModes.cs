/*
 * Enumerates two dialog modes; values count up from zero.
 */
using UnityEngine;

namespace NativeDialogModes
{
    public enum eModes
    {
        WEBVIEW_DIALOG_MODE,
        FAST_APP_SWITCH_SHARE_DIALOG
    }
}
