/*
 * Contract for calling a loaded encoding plug-in's exported functions: plug-in info, port list,
 * encoding, its dialogs, unload, uninstall and last-error lookup, each through a managed wrapper
 * method.
 */
using System;
using CSLoadLibrary;

namespace EncodingSetupPlugin
{
    internal interface IEncodingPlugin
    {
        bool PI_info_wrapper(PluginInfoIn pluginInfoIn, out PluginInfoOut pluginInfoOut);
        string[] PI_getPorts_wrapper();
        int PI_encode_wrapper(ref EncodingData pEncoding);
        void PI_showSettingsDlg_wrapper(IntPtr hWndParent);
        void PI_showTestDlg_wrapper(IntPtr hWndParent, string pszPortName);
        void PI_cfgFormatTemplateDlg_wrapper(IntPtr hWndParent, string pszTemplateFileName);
        void PI_unload_wrapper();
        void PI_uninstall_wrapper();
        bool PI_getLastError_wrapper(ref ErrorMessage pErrMsg);
    }
}
