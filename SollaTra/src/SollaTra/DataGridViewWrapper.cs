using System.Windows.Forms;

namespace SollaTra
{
    /// <summary>
    /// The grid the forms place in their designers; it adds nothing to DataGridView.
    /// </summary>
    public class DataGridViewWrapper : DataGridView
    {
    }
}
