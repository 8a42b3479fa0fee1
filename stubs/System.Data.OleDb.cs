// Stand-in for the ACE OLE DB provider (Microsoft.ACE.OLEDB.12.0) behind System.Data.OleDb, which
// Mono on Debian cannot serve. It holds only the members that the program calls, is built in only
// where the provider is missing (see src/WindowsApplication1.csproj), and hands the reading of .xls
// and .xlsx workbooks to ExcelDataReader. It does what the provider does for the program's
// connection string ('Excel 8.0;HDR=False;IMEX=1') and query (SELECT * FROM [Sheet$]): columns
// F1..Fn with the first row kept as data, every cell as text, empty cells DBNull.
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        private readonly string dataSource;

        internal Stream Workbook { get; private set; }

        public OleDbConnection(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            dataSource = (string)builder["Data Source"];
        }

        public void Open()
        {
            Workbook = File.OpenRead(dataSource);
        }

        public void Close()
        {
            // A connection that was never opened throws here because Workbook is null; the real
            // Close does nothing in that case.
            Workbook.Dispose();
        }

        public void Dispose()
        {
            Workbook?.Dispose();
        }
    }

    public class OleDbDataAdapter
    {
        private readonly string selectCommandText;
        private readonly OleDbConnection connection;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            this.selectCommandText = selectCommandText;
            connection = selectConnection;
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            string sheet = Regex.Match(selectCommandText, @"\[(.*)\$\]").Groups[1].Value;
            // The real Fill opens a closed connection itself and appends to an existing srcTable;
            // here Open must come first, and a second Fill into the same table fails.
            connection.Workbook.Position = 0;
            using (var reader = ExcelReaderFactory.CreateReader(connection.Workbook, new ExcelReaderConfiguration { LeaveOpen = true }))
            {
                while (!string.Equals(reader.Name, sheet, StringComparison.OrdinalIgnoreCase))
                {
                    if (!reader.NextResult())
                        throw new InvalidOperationException("找不到工作表 '" + sheet + "$'。");
                }

                var table = dataSet.Tables.Add(srcTable);
                for (int i = 0; i < reader.FieldCount; i++)
                    table.Columns.Add("F" + (i + 1), typeof(string));
                while (reader.Read())
                {
                    var row = table.NewRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string text = Convert.ToString(reader.GetValue(i));
                        row[i] = text == "" ? DBNull.Value : (object)text;
                    }

                    table.Rows.Add(row);
                }

                table.AcceptChanges();
                return table.Rows.Count;
            }
        }
    }
}
