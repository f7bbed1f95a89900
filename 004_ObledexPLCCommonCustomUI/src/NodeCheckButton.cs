/*
 * Creates a new top-docked check button on each call, in 9-point Segoe UI and 50 logical units
 * high, scaled to device units.
 */
using System.Drawing;
using System.Windows.Forms;
using Obledex.PLC.Common.Utility;
using DevExpress.XtraEditors;

namespace Obledex.PLC.Common.CustomUI
{
    public class NodeCheckButton
    {
        public static CheckButton GetButton()
        {
            return new CheckButton()
            {
                Height = DPI.LogicalToDeviceUnits(50),
                Font = new Font("Segoe UI", 9),
                Dock = DockStyle.Top
            };
        }
    }
}
