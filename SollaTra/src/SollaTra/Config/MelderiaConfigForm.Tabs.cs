/*
 * Locks the configuration form's inputs and gates tab switching behind a password prompt. Each
 * time a tab is selected, the Selecting handler checks the shared showAdvenceConfigAllow flag. If
 * the flag is false, it shows a PasswordForm and compares the entry against advancePassword
 * through CheckPassword. A match sets the flag, so later tab changes go through without a prompt.
 * A mismatch or a dismissed dialog cancels the change and leaves the current tab showing.
 * SetReadOnly works separately: it turns every listed control into a view-only control, and the
 * emergency call timer's Validating handler passes its check to ValEmergencyCallTimer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


using NnmMessaging;
using NnmMessaging.EventLog;

using SollaTra;

using Trident;
using System.Resources;
using System.Drawing.Imaging;
using SollaTra.Password;


namespace SollaTra.Config
{
    public partial class MelderiaConfigForm : Form, IForceClose
    {
        /// <summary>
        /// Checkboxes, radio buttons and the two buttons are set to Enabled = false because they
        /// have no ReadOnly mode. Text boxes are set to ReadOnly instead, so their values stay
        /// readable and selectable while typing is blocked.
        /// </summary>
        private void SetReadOnly()
        {
            // With btnSave and btnAddSnmpEntry disabled, their Click handlers cannot be triggered
            // from the UI, so values shown in this mode cannot be saved or extended from these
            // buttons.
            btnAddSnmpEntry.Enabled = false;
            btnSave.Enabled = false;
            chkIsArbitrating.Enabled = false;
            cbLrrpFixedResp.Enabled = false;
            cbNtpServer.Enabled = false;
            cbRepeatersOn.Enabled = false;
            cbTmsFixedResp.Enabled = false;
            rbMultiSite.Enabled = false;
            rbSingleSite.Enabled = false;
            // From here on the text boxes use ReadOnly rather than Enabled. WinForms leaves
            // ReadOnly boxes focusable, so their Validating events can still fire when focus
            // leaves them.
            tbAdvArbTime.ReadOnly = true;
            tbCallAlertQ.ReadOnly = true;
            tbGroupFileTransferQ.ReadOnly = true;
            tbLrrpCsbkTries.ReadOnly = true;
            tbLrrpListenPort.ReadOnly = true;
            tbLrrpPort.ReadOnly = true;
            tbLrrpQ.ReadOnly = true;
            tbMaxBusyQSize.ReadOnly = true;
            tbNeighborSessionQ.ReadOnly = true;
            tbNetFacSite2NmReadTimeoutMs.ReadOnly = true;
            tbNetFacSite2SiteReadTimeoutMs.ReadOnly = true;
            tbNetMsgSite2SiteTimeout.ReadOnly = true;
            tbNtpClientUpdateIntervalMs.ReadOnly = true;
            tbNtpServerAddress.ReadOnly = true;
            tbPnListenPort.ReadOnly = true;
            tbPrivateCallQueryQ.ReadOnly = true;
            tbRadioEnDisQ.ReadOnly = true;
            tbRawListenPort.ReadOnly = true;
            tbRawPort.ReadOnly = true;
            tbRebootDelayMs.ReadOnly = true;
            tbRegQ.ReadOnly = true;
            tbRepeater1.ReadOnly = true;
            tbRepeater10.ReadOnly = true;
            tbRepeater11.ReadOnly = true;
            tbRepeater12.ReadOnly = true;
            tbRepeater13.ReadOnly = true;
            tbRepeater14.ReadOnly = true;
            tbRepeater15.ReadOnly = true;
            tbRepeater2.ReadOnly = true;
            tbRepeater3.ReadOnly = true;
            tbRepeater4.ReadOnly = true;
            tbRepeater5.ReadOnly = true;
            tbRepeater6.ReadOnly = true;
            tbRepeater7.ReadOnly = true;
            tbRepeater8.ReadOnly = true;
            tbRepeater9.ReadOnly = true;
            tbRepeaterInterval1.ReadOnly = true;
            tbRepeaterInterval10.ReadOnly = true;
            tbRepeaterInterval11.ReadOnly = true;
            tbRepeaterInterval12.ReadOnly = true;
            tbRepeaterInterval13.ReadOnly = true;
            tbRepeaterInterval14.ReadOnly = true;
            tbRepeaterInterval15.ReadOnly = true;
            tbRepeaterInterval2.ReadOnly = true;
            tbRepeaterInterval3.ReadOnly = true;
            tbRepeaterInterval4.ReadOnly = true;
            tbRepeaterInterval5.ReadOnly = true;
            tbRepeaterInterval6.ReadOnly = true;
            tbRepeaterInterval7.ReadOnly = true;
            tbRepeaterInterval8.ReadOnly = true;
            tbRepeaterInterval9.ReadOnly = true;
            tbSendDelayMS.ReadOnly = true;
            tbSocketLimit.ReadOnly = true;
            tbSubscriptionLimitPerSocket.ReadOnly = true;
            tbSuTextQ.ReadOnly = true;
            tbTelemetryListenPort.ReadOnly = true;
            tbTelemetryPort.ReadOnly = true;
            tbTextListenPort.ReadOnly = true;
            tbTextPort.ReadOnly = true;
            tbTmsMsgLimitPerSu.ReadOnly = true;
            txtAllCallId.ReadOnly = true;
            txtArbTime.ReadOnly = true;
            txtAttSampleMs.ReadOnly = true;
            txtAttThOne.ReadOnly = true;
            txtAttThTwo.ReadOnly = true;
            txtAttThZero.ReadOnly = true;
            txtCallEndHangTime.ReadOnly = true;
            txtGroupCallTimer.ReadOnly = true;
            txtCCPeerId.ReadOnly = true;
            txtCircIntervalMs.ReadOnly = true;
            txtCsbkCallRetry.ReadOnly = true;
            txtCsbkCallRetryInterval.ReadOnly = true;
            txtDataSchedulerInteravl.ReadOnly = true;
            txtDmr2Id.ReadOnly = true;
            txtDsStartupDelay.ReadOnly = true;
            txtLocalNetId.ReadOnly = true;
            txtLocalSiteId.ReadOnly = true;
            txtLrrpDelay.ReadOnly = true;
            txtLrrpRespAddress.ReadOnly = true;
            txtLrrpRespPort.ReadOnly = true;
            txtMaxGroupEntries.ReadOnly = true;
            txtMaxNeighborSites.ReadOnly = true;
            txtMaxNeighborSitesDisplayed.ReadOnly = true;
            txtMaxResourceAge.ReadOnly = true;
            txtMaxSites.ReadOnly = true;
            txtMaxSuEntries.ReadOnly = true;
            txtMultisitePingInterval.ReadOnly = true;
            txtMultisiteUdpStartPort.ReadOnly = true;
            txtNeighborSite1.ReadOnly = true;
            txtNeighborSite2.ReadOnly = true;
            txtNeighborSite3.ReadOnly = true;
            txtNeighborSite4.ReadOnly = true;
            txtNeighborSite5.ReadOnly = true;
            txtNoAllowedDataSes.ReadOnly = true;
            txtNoRegResponses.ReadOnly = true;
            txtOtaFragment.ReadOnly = true;
            txtOtaGNetByte.ReadOnly = true;
            txtOtaMtuBytes.ReadOnly = true;
            txtOtaNetByte.ReadOnly = true;
            txtP2pListenPort.ReadOnly = true;
            txtRawDataPort.ReadOnly = true;
            txtRdacListenPort.ReadOnly = true;
            txtResourceAgeSampleMs.ReadOnly = true;
            txtSesWatchdogMs.ReadOnly = true;
            txtSnmpIpAddress.ReadOnly = true;
            txtSuInactivityTimeOverride.ReadOnly = true;
            txtTcpControlPort.ReadOnly = true;
            txtTmsDelay.ReadOnly = true;
            txtTmsRespAddress.ReadOnly = true;
            txtTmsRespPort.ReadOnly = true;
            txtUdpSocketCount.ReadOnly = true;
            txtXnlRetires.ReadOnly = true;
            txtXnlTimeout.ReadOnly = true;
            txtPrivateCallTimer.ReadOnly = true;
            txtEmergencyCallTimer.ReadOnly = true;
        }

        /// <summary>
        /// Selecting fires before the tab actually changes, so setting e.Cancel keeps the current
        /// tab visible. Once showAdvenceConfigAllow is true, the whole check is skipped on every
        /// later selection.
        /// </summary>
        private void ConfigTabs_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (!showAdvenceConfigAllow)
            {
                PasswordForm pf = new PasswordForm();
                // Any result other than OK, such as Cancel or closing the dialog, falls to the
                // else branch. That branch cancels the switch silently, with no message.
                if (pf.ShowDialog(this) == DialogResult.OK)
                {
                    // On a wrong password the flag stays false, so the next tab selection prompts
                    // again. Nothing limits or counts repeated attempts here.
                    if (!CheckPassword(pf.password))
                    {
                        MessageBox.Show("Password did not match!");
                        e.Cancel = true;
                    }
                    else
                    {
                        // This method only ever sets the flag to true, never back to false. A
                        // single correct entry therefore unlocks tab switching for as long as the
                        // flag keeps that value.
                        showAdvenceConfigAllow = true;
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Method used to check password for advance configuration
        /// </summary>
        /// <param name="password">password string</param>
        /// <returns>true, if password matches</returns>
        private bool CheckPassword(string password)
        {
            // String != compares contents ordinally, so the match is exact and case-sensitive. For
            // example, "Admin" does not match "admin". Two null strings compare equal, so a null
            // password passes only when advancePassword is also null.
            bool retVal = true;
            if (password != advancePassword)
            {
                retVal = false;
            }
            return retVal;
        }

        private void txtEmergencyCallTimer_Validating(object sender, CancelEventArgs e)
        {
            // ValEmergencyCallTimer's return value, if it has one, is ignored, and e.Cancel is
            // never set. This handler therefore never keeps focus on the text box, whatever the
            // check finds.
            ValEmergencyCallTimer();
        }

        private void txtNumVoiceInbDataSess_Validating(object sender,System.ComponentModel.CancelEventArgs e)
        {
        }

        private void label16_Click(object sender, EventArgs e)
        {

        }


    }
}
