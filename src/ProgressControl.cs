/*
 * Borderless form whose only content is a picture box docked to fill it.
 */
using System.Windows.Forms;

namespace RpaRobotSimulator
{
    public partial class ProgressControl : Form
    {
        public ProgressControl()
        {
            InitializeComponent();
        }
    }
}
