using System;

namespace SLauncher
{
    /// <summary>
    /// Gives memory back after large image work (loading skins and items, closing windows).
    /// </summary>
    public static class Mem
    {
        public static void FlushMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }
}
