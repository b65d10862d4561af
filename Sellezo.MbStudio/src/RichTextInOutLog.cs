namespace System.Windows.Forms
{
    /// <summary>
    /// The terminal's log of what goes out to the module and what comes back.
    /// </summary>
    public class RichTextInOutLog : RichTextBox
    {
    }
}
