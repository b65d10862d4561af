using System.Windows.Forms;

namespace Sellezo.MbStudio
{
    public class FormModuleConfig : FormBaseStatus
    {
    }
}
