/*
 * Gives InternetThread the standard dispose pattern: the public Dispose runs Dispose(true), which
 * calls ReleaseManagedResources only when disposing, then suppresses finalization.
 */
using System;

public partial class InternetThread:IDisposable
{
    private void ReleaseManagedResources()
    {
    }

    /// <summary>
    ///     Dispose / Destructor
    /// </summary>
    /// <param name="disposing"></param>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseManagedResources();
        }
    }

    #region IDisposable Members

    /// <summary>
    ///     public Dispose
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
