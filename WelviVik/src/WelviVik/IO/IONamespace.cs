namespace WelviVik.IO
{
    /// <summary>
    /// Placeholder: part 010 imports this namespace and uses nothing from it.
    /// </summary>
    public static class IONamespace
    {
    }
}
