namespace GameMain.ECS
{
    /// <summary>
    /// Static printing for code that has no logger of its own, written through a UnityLogger
    /// tagged "Printer".
    /// </summary>
    public static class Printer
    {
        private static readonly ILogger _Logger = new UnityLogger("Printer");

        public static void sException(string sException, params object[] arguments)
        {
            _Logger.Exception(sException, arguments);
        }
    }
}
