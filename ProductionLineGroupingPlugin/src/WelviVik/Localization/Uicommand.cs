namespace WelviVik.Localization.Uicommand
{
    /// <summary>
    /// Holds nothing. It exists so that the namespace WelviVik.Localization.Uicommand, which
    /// ProductionLineConfigTableHelper.cs and RaisedPanelDevicePosition.cs import, is declared.
    /// </summary>
    static class UicommandNamespace
    {
    }
}
