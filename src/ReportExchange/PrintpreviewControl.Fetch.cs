using System.Data;

namespace ReportExchange
{
    public partial class PrintpreviewControl
    {
        /// <summary>
        /// Fills the table with one string column per parameter name of the data module. Without a
        /// data module the table stays empty.
        /// </summary>
        unsafe private void FetchParameters(DataTable DataTableParameter)
        {
            if (m_pDataModule == null)
            {
                return;
            }
            using (CDataTableProvider provider = new CDataTableProvider())
            {
                provider.SetParametersTableRef(DataTableParameter);
                m_pDataModule->PushParameters(provider);
            }
        }

        /// <summary>
        /// Fills the table with the data module's columns and rows. Without a data module the
        /// table stays empty.
        /// </summary>
        unsafe private void FetchFields(DataTable DataTableFields)
        {
            if (m_pDataModule == null)
            {
                return;
            }
            using (CDataTableProvider provider = new CDataTableProvider())
            {
                provider.SetTableRef(DataTableFields);
                m_pDataModule->PushFields(provider);
            }
        }
    };
}
