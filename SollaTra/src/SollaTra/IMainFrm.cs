using System.Net;

namespace SollaTra
{
    /// <summary>
    /// What the windows of this library may ask of the main window that hosts them (their
    /// MdiParent).
    /// </summary>
    public interface IMainFrm
    {
        /// <summary>
        /// Enables or disables the items of the main menu, leaving the control-box items that an
        /// MDI child adds while maximized as they are.
        /// </summary>
        void ToggleMainMenuStatePreserveX(bool isEnabled);

        /// <summary>
        /// The address of the site the main window is connected to.
        /// </summary>
        IPAddress LocalIpAddress { get; set; }

        void HandleUploadDownloadInProgress(object sender, UploadDownloadStateChangedEventArgs e);
    }
}
