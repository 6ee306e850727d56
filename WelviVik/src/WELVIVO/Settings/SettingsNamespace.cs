namespace WELVIVO.Settings
{
    /// <summary>
    /// Holds nothing. It exists so that the namespace WELVIVO.Settings, which ProductionLine.cs
    /// imports, is declared.
    /// </summary>
    public static class SettingsNamespace
    {
    }
}
