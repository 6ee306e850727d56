/*
 * Stores the table layout panel it is given and does nothing else with it.
 */
using System.Windows.Forms;

namespace ProductionLineGroupingPlugin
{
    class DeviceConfigurationTableHelper
    {
        private TableLayoutPanel basePanel_;

        public DeviceConfigurationTableHelper(TableLayoutPanel basePanel)
        {
            basePanel_ = basePanel;
        }
    }
}
