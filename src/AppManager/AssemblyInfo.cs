using System.Reflection;

namespace AppManager
{
    public static class AssemblyInfo
    {
        // 例: "1.2.3.0"
        public static string GetAssemblyVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
