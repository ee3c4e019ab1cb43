namespace Norvavan.Tracking
{
    /// <summary>
    /// Handler signature for status changes: sender raises it and e carries the change.
    /// </summary>
    public delegate void ChangeStatusEventHandler(object sender, ChangeStatusEventArgs e);
}
