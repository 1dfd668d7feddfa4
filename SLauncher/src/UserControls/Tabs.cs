using System.Windows.Forms;

namespace SLauncher.UserControls
{
    public partial class Tabs : UserControl
    {
    }
}
