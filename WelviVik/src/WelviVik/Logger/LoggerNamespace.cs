namespace WelviVik.Logger
{
    /// <summary>
    /// Placeholder: part 010 imports this namespace and uses nothing from it.
    /// </summary>
    public static class LoggerNamespace
    {
    }
}
