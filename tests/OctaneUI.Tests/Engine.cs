namespace OctaneUI.Tests
{
    /// <summary>
    /// Starts the stand-in engine, as the host does before it opens a window.
    /// </summary>
    static class Engine
    {
        internal static void Start()
        {
            string error;
            if (!OctaneMode.IsStarted)
                OctaneMode.Start("PLORCARR", false, out error);
        }
    }
}
