using System.ComponentModel;
using System.Windows.Forms;

namespace Sellezo.SerialStarSdk.WinForms
{
    /// <summary>
    /// Tells whether a control runs inside a designer.
    /// </summary>
    public static class DesignTimeExtension
    {
        /// <summary>
        /// True at design time: by the license context, or when the control, one of its parents
        /// or the given component is sited in a designer.
        /// </summary>
        public static bool InDesignMode( this Control control, object component )
        {
            if ( LicenseManager.UsageMode == LicenseUsageMode.Designtime )
                return true;
            if ( ( component as IComponent )?.Site?.DesignMode == true )
                return true;
            for ( var c = control; c != null; c = c.Parent )
            {
                if ( c.Site?.DesignMode == true )
                    return true;
            }
            return false;
        }

    } /// < class DesignTimeExtension / >
} /// < namespace / >
