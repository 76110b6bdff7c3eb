/*
 * Supplies the fixed table names "ReportTable" and "ParametersTable", the same names
 * PrintpreviewControl uses. It also holds a native event pointer that only the private
 * GetEventFace reads.
 */
using System;
using std;

namespace ReportExchange
{
    /// <summary>
    /// Controls
    /// </summary>
    public class CloudIndexControl
    {
        unsafe private ICloudIndexDataModule* m_pEvent;

        public CloudIndexControl()
        {
        }
        public String TableName()
        {
            return "ReportTable";
        }
        public String ParamTableName()
        {
            return "ParametersTable";
        }

        unsafe private ICloudIndexDataModule* GetEventFace()
        {
            return m_pEvent;
        }
    }
}
