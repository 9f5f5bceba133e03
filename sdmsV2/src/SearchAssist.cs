using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace sdmsV2
{
    public partial class SearchAssist
    {
    }
}
