using System.Windows.Forms;

namespace SollaTra.Toolstrips
{
    /// <summary>
    /// The renderer the main window sets on its menu strip: the professional look of the tool
    /// strips.
    /// </summary>
    public class CustomTsProfessionalRenderer : ToolStripProfessionalRenderer
    {
    }
}
