/*
 * Builds the switch control by running the designer-generated layout setup.
 */
using System.Windows.Forms;
using DravoDex.Net.Application;

namespace SupportTool.Controls
{
    public partial class SwicthButton : UserControl
    {
        public SwicthButton()
        {
            InitializeComponent();
        }
    }
}
