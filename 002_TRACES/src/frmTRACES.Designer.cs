using System.Windows.Forms;

namespace TRACES
{
    partial class frmTRACES : Form
    {
    }
}
