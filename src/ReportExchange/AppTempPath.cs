/*
 * Declares AppTempPath, a public class with only a parameterless constructor.
 */
using Microsoft.VisualC;
using std;

namespace ReportExchange
{
    public class AppTempPath
    {
        public AppTempPath()
        {
        }
    }
}
