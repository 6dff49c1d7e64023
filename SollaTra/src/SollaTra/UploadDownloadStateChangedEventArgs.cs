using System;

namespace SollaTra
{
    /// <summary>
    /// Passed to IMainFrm.HandleUploadDownloadInProgress when a window starts or ends an upload or
    /// download.
    /// </summary>
    public class UploadDownloadStateChangedEventArgs : EventArgs
    {
    }
}
