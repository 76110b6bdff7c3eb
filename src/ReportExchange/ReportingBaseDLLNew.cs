/*
 * Declares ReportingBaseDLLNew, a public class with no members.
 */
using ATL;
using Microsoft.VisualC;
using std;

namespace ReportExchange
{
    public class ReportingBaseDLLNew
    {
    }
}
