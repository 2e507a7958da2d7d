// Stand-in for the ADOX COM library (Microsoft ADO Ext.): Catalog.Create makes the empty database
// file that Data Source names; SQLite reads an empty file as an empty database.
using System.Data.OleDb;
using System.IO;
using System.Runtime.InteropServices;

namespace ADOX
{
    public class Catalog
    {
        public object Create(string ConnectString)
        {
            string path = OleDbConnection.DataSourcePath(ConnectString);
            if (File.Exists(path))
            {
                // DB_E_DUPLICATEDATASOURCE
                throw new COMException("Database already exists.", -2147217897);
            }
            // A missing folder surfaces as DirectoryNotFoundException.
            new FileStream(path, FileMode.CreateNew).Dispose();
            return null;
        }
    }

    public class CatalogClass : Catalog
    {
    }
}
