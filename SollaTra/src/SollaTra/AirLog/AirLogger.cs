/*
 * Downloads air time logs over con and saves them either as one raw .atr file or as a set of CSV
 * sheets, while this small form shows download progress. AirLoggerSave reads the local site and
 * network IDs to choose a default folder, shows a save dialog, and then requests the list of
 * archive files. fileListTransfer_TransferCompleted parses that list and calls getArchiveFile,
 * which fetches entry fi. Each finished archive goes to fileTransfer_TransferCompleted, which
 * writes it, advances fi and requests the next one until fc files are done, then opens the output
 * folder. Sheet counters and the declarers flag are kept in fields so that numbering and appending
 * continue across archives, and FormClose ends the form on error or completion.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using NnmMessaging;
using NnmMessaging.Connections;
using NnmMessaging.FileXfer;
using NnmMessaging.Util.ComEnum;
using XrtConfigurationTool;

namespace SollaTra.AirLog
{
    public partial class AirLogger : Form
    {
        /// <summary>
        /// Used for the config, list and archive requests; each request builds its own NnmTrans on
        /// it.
        /// </summary>
        private MelderiaConnection con;
        /// <summary>
        /// Stopped when a transfer completes and started again for the next one; Start resumes
        /// rather than resets, so Elapsed sums all transfers, including the list, and
        /// UpdateProgressBar divides by it.
        /// </summary>
        private Stopwatch stopWatch = new Stopwatch();
        /// <summary>
        /// Time of the last progress redraw; packets only trigger a redraw once more than 100 ms
        /// have passed since it.
        /// </summary>
        private DateTime lastUpdate = DateTime.Now;
        /// <summary>
        /// Created when the list request is answered; later completions read the chosen format,
        /// file name and folder from it.
        /// </summary>
        private AirLogSaveDetails alSave;
        private FileTransfer fileTransfer = null;
        /// <summary>
        /// Added to in fileTransfer_PacketReceived and never reset, so these totals span every
        /// archive file.
        /// </summary>
        private int totalBytesRecd = 0;
        private int totalPacketsRecd = 0;
        /// <summary>
        /// Length of the current file as last reported by PacketReceived; used as the progress bar
        /// maximum.
        /// </summary>
        private int fileLen = 0;
        /// <summary>
        /// Number of the next main CSV sheet; it is stored back after each archive so that later
        /// archives number their sheets on from it instead of overwriting them.
        /// </summary>
        private int sheetEx = 1;
        /// <summary>
        /// Number of the last key-time sheet opened; it is incremented before each new sheet, so
        /// the first one is Sheet1.
        /// </summary>
        private int keySheetEx = 0;
        /// <summary>
        /// Set once the emergency declarers file has been created with its header, so later
        /// archives append to it.
        /// </summary>
        private bool declarersStarted = false;
        /// <summary>
        /// Index into lnaf of the archive being fetched; while it is 0, the .atr output is created
        /// rather than appended to.
        /// </summary>
        public int fi;
        /// <summary>
        /// Number of archive files to fetch, taken from MelderiaAirTimeRecord.noEntriees.
        /// </summary>
        public int fc;
        /// <summary>
        /// getArchiveFile reads lnaf[fi].fileName, so the chain relies on fc not exceeding this
        /// list's count.
        /// </summary>
        public List<MelderiaAirTimeRecord.ArchiveFiles> lnaf;

        public AirLogger(MelderiaConnection con)
        {
            InitializeComponent();
            this.con = con;
        }

        /// <summary>
        /// Holds the save choices taken when the list request succeeds: the format, the full file
        /// name, and the folder that is opened at the end.
        /// </summary>
        class AirLogSaveDetails
        {
            public bool ExportToExcel = false;
            public String FileName = "";
            public String Directory = "";

            public AirLogSaveDetails(){}
        }

        /// <summary>
        /// exportToFormat picks CSV sheets (true) or a raw .atr file (false). This method only
        /// starts the list transfer; all writing happens in the completion handlers. Cancelling the
        /// dialog closes the form.
        /// </summary>
        public void AirLoggerSave(bool exportToFormat)
        {
            NnmTrans nT = null;
            String path = Main.myPath + "\\Air Time Logger Files";
            String siteId = "unknown";
            // Stays "unknown" in the folder and file names when the config reply is null, denied
            // or of another type.
            String netId = "unknown";
            
            SaveFileDialog save = new SaveFileDialog();

            //Get configuration for local site information.
            nT = new NnmTrans(con);
            NnmGetConfig nGC = new NnmGetConfig();
            MelderiaNetMsg retMsg = nT.SendWait(nGC);

            if (retMsg != null && CheckAccess(retMsg) && retMsg is NnmConfigReturn)
            {
                NnmConfigReturn config = (NnmConfigReturn)retMsg;
                // The config bytes are parsed here only to read the local site and network IDs.
                MemoryStream ms = new MemoryStream(config.config);
                MelderiaConfig newCFG = new MelderiaConfig(ms);
                siteId = newCFG.LOCAL_SITE_ID.ToString();
                netId = newCFG.LOCAL_NET_ID.ToString();
            }

            // For example, network ID 4 and site ID 7 give "ATR-NETID4-SITEID7".
            String subDir = String.Format("ATR-NETID{0}-SITEID{1}", netId, siteId);
            path += String.Format("\\{0}", subDir);

            //Set default filepath location for the dialog.
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            // Define save dialog
            save.CheckPathExists = true;
            if (exportToFormat)
            {
                save.DefaultExt = ".csv";
                save.Filter = "Comma Delimited File (*.csv)|*.csv|All Files (*.*)|*.*";
                save.Title = "Export to";
            }
            else
            {
                save.DefaultExt = ".atr";
                save.Filter = "Air Time Logger Files (*.atr)|*.atr|All Files (*.*)|*.*";
            }
            save.InitialDirectory = path;
            save.OverwritePrompt = true;
            save.ValidateNames = true;
            // The suggested name is the subfolder name, then "-DATETIME", then the local time as
            // month-day-year-hour.minute.second, a format with no characters that are invalid in
            // file names.
            String filename = subDir + "-DATETIME" + DateTime.Now.ToString("MM-dd-yyyy-HH.mm.ss");
            save.FileName = filename;

            if (save.ShowDialog() == DialogResult.OK)
            {
                // Request the list of log files and start receiving it
                nT = new NnmTrans(con);
                nT.SetTimeout(5000);
                NnmFileXferReq nFXR = new NnmFileXferReq();
                nFXR.FileType = 2;
                MelderiaNetMsg getFileLength = nT.SendWait(nFXR);
                // Goes on only when the reply is a transfer header; any other reply shows an error
                // (when con is set) and closes the form.
                if ((getFileLength != null) && CheckAccess(getFileLength) && getFileLength is NnmFileXferHdr)
                {
                    alSave = new AirLogSaveDetails();
                    alSave.ExportToExcel = exportToFormat;
                    alSave.FileName = save.FileName;
                    // Keeps everything before the last backslash, so "folder\log.csv" gives
                    // "folder"; this folder is opened once all files are saved.
                    alSave.Directory = save.FileName.Remove(save.FileName.LastIndexOf("\\"));

                    NnmFileXferHdr nFXS = (NnmFileXferHdr)getFileLength;
                    fileTransfer = new FileTransfer(con, nFXS);

                    // No PacketReceived handler is attached for the list, so the bar only moves
                    // during archive downloads.
                    fileTransfer.TransferCompleted += new FileTransferHandler(fileListTransfer_TransferCompleted);
                    fileTransfer.Start();
                    stopWatch.Start();
                }
                else if(con != null)
                {	
					MessageBox.Show("An error occurred while getting air time logs.");
                    FormClose();
                }
            }
            else
            {
                FormClose();
            }
        }

        /// <summary>
        /// Returns false only for a NAK with reason code 12, after telling the user and closing the
        /// form; every other message, including other NAKs, returns true, so callers still check
        /// the message type.
        /// </summary>
        private bool CheckAccess(MelderiaNetMsg msg)
        {
            bool retVal = true;
            //Check to make sure we are allowed to receive the file list.
            if (msg is NnmNak && ((NnmNak)msg).NakReasonCode == 12)
            {
                MessageBox.Show("Access Denied.");
                retVal = false;
                Close();
            }
            return retVal;
        }

        /// <summary>
        /// Handles the end of one archive download. The form closes on any error or after the last
        /// file; otherwise the next request started here keeps the form open.
        /// </summary>
        private void fileTransfer_TransferCompleted()
        {
            stopWatch.Stop();
            bool error = false;
            bool done = false;
            if (fileTransfer != null && fileTransfer.TransferSuccessful)
            {
                if (fileTransfer.GetFileAsMS().Length > 0)
                {
                    if (alSave.ExportToExcel) // Save as CSV sheets.
                    {
                        // Extends the name once; on later archives it already ends in ".csv".
                        if (!alSave.FileName.EndsWith(".csv"))
                            alSave.FileName += ".csv";

                        // Convert.
                        MelderiaAirTimeRecord atr = new MelderiaAirTimeRecord(fileTransfer.GetFileAsMS().ToArray());
                        try
                        {
                            // Now write the stream to the file.
                            int fileEx = sheetEx;
                            // Index of the first record of the current sheet; it moves on by the
                            // number of rows written.
                            int offset = 0;
                            // The key-time and declarers writers start as null on each call, so
                            // every archive opens a fresh key-time sheet and reopens the declarers
                            // file.
                            int empKeyFile = keySheetEx;
                            string empKeyF = "";
                            StreamWriter empKeyFSW = null;
                            FileStream empKeyFS = null;
                            int keyCount = 0;
                            string empKeyDecF = "";
                            StreamWriter empKeyDecFSW = null;
                            FileStream empKeyDecFS = null;
                            // loop untill we got all csv files.
                            do
                            {
                                // "log.csv" becomes "log-Sheet1.csv", "log-Sheet2.csv" and so on.
                                // Sheet numbers carry on across archive files, so each sheet is
                                // a new file.
                                String filenameW = alSave.FileName.Replace(".csv", string.Format("-Sheet{0}.csv", fileEx));
                                // FileMode.Create truncates any existing sheet with the same name.
                                FileStream fs = new FileStream(filenameW, FileMode.Create);
                                StreamWriter sw = new StreamWriter(fs);
                                sw.WriteLine("CALL ID,SOURCE ID,TARGET ID,CALL TYPE,REPEATER ID,REPEATER SLOT,START TIME,END TIME,SHUTDOWN REASON,ERROR DESCRIPTION");
                                //Record Entries.
                                int i = 0;
                                // A sheet holds at most 65000 records below its header: 130001
                                // records give three sheets, with offsets 0, 65000 and 130000.
                                for (int x = offset; x < atr.atrRecs.Count && i < 65000; i++, x++)
                                {
                                    MelderiaAirTimeRecord rec = atr.atrRecs[x];
                                    string hexCallId = "";
                                    // Each CallId byte becomes two uppercase hex digits, so bytes
                                    // 0x0A and 0xFF give "0AFF"; this text links rows across all
                                    // three kinds of file.
                                    foreach (byte b in rec.CallId.val)
                                        hexCallId += b.ToString("X2");
                                    sw.Write(hexCallId + ",");
                                    sw.Write(rec.SourceId.ToString() + ",");
                                    sw.Write(rec.TargetId.ToString() + ",");
                                    // Three values get fixed labels; any other value is written as
                                    // its CallRequestTypeEnum name, or as the number when the enum
                                    // has no matching member.
                                    switch (rec.CallType)
                                    {
                                        case 0xFF: sw.Write("Registration,"); break;
                                        case 0xFE: sw.Write("Deregistration,"); break;
                                        case 0xFD: sw.Write("BSI,"); break;
                                        default: sw.Write(((CallRequestTypeEnum)rec.CallType).ToString() + ","); break;
                                    }
                                    sw.Write(rec.RepeaterId.ToString() + ",");
                                    sw.Write(rec.RepeaterSlot.ToString() + ",");
                                    // If a time conversion throws, the record index goes to the
                                    // console and the row carries on from the shutdown reason.
                                    try
                                    {
                                        sw.Write(Main.JavaTimeToDateTime(rec.CallStartTime).ToString("MM/dd/yyyy hh:mm:ss:fff tt") + ",");
                                        sw.Write(Main.JavaTimeToDateTime(rec.CallEndTime).ToString("MM/dd/yyyy hh:mm:ss:fff tt") + ",");
                                    }
                                    catch (Exception) { Console.WriteLine("Here at: " + x); }
                                    sw.Write(((SessionShutdownEnum)rec.ShutdownReason).ToString() + ",");
                                    sw.Write(rec.ErrorDescription + "\r\n");

                                    // Write keyups.
                                    int k = 0;
                                    // The do-while runs at least once even for a call with no
                                    // keyups, which opens a key-time sheet on the first record.
                                    do
                                    {
                                        // Opens a sheet on the first record of this archive, or
                                        // when the current one reaches 65000 rows.
                                        if (empKeyDecFSW == null || keyCount >= 65000)
                                        {
                                            // Close any previous FileStream opened.
                                            if(empKeyDecFSW != null)
                                            {
                                                empKeyDecFSW.Flush();
                                                empKeyDecFSW.Close();
                                            }
                                            empKeyFile++;
                                            empKeyDecF = alSave.FileName.Replace(".csv", string.Format("-KEYTIME-Sheet{0}.csv", empKeyFile));
                                            empKeyDecFS = new FileStream(empKeyDecF, FileMode.Create);
                                            empKeyDecFSW = new StreamWriter(empKeyDecFS);
                                            empKeyDecFSW.WriteLine("CALL ID,UNIT ID,KEY TIME (ms)");
                                            keyCount = 0;
                                        }
                                        // k is not reset at a rollover: with keyCount at 64998 and
                                        // 5 keyups, 2 go to the current sheet, a new sheet opens,
                                        // and the other 3 follow.
                                        for (; k < rec.keyups.Count && keyCount < 65000; keyCount++, k++)
                                        {
                                            MelderiaAirTimeRecord.Keyups current = rec.keyups[k];
                                            empKeyDecFSW.Write(hexCallId + ",");
                                            empKeyDecFSW.Write(current.UnitId.ToString() + ",");
                                            empKeyDecFSW.Write(current.KeyTime.ToString() + "\r\n");
                                        }
                                    } while (k < rec.keyups.Count);

                                    // Write emergency declarers for this call.
                                    for (int y = 0; y < rec.emergencyDeclarers.Count; y++)
                                    {
                                        // Opened only when a declarer first appears in this
                                        // archive, so no declarers file exists unless some call
                                        // has one.
                                        if (empKeyFSW == null)
                                        {
                                            empKeyF = alSave.FileName.Replace(".csv", "-EMERGENCYDECLARERS.csv");
                                            // Appends after the first archive that had declarers,
                                            // so all of them share one file and one header.
                                            empKeyFS = new FileStream(empKeyF, declarersStarted ? FileMode.Append : FileMode.Create);
                                            empKeyFSW = new StreamWriter(empKeyFS);
                                            if (!declarersStarted)
                                                empKeyFSW.WriteLine("CALL ID,UNIT ID");
                                            declarersStarted = true;
                                        }
                                        empKeyFSW.Write(hexCallId + ",");
                                        empKeyFSW.Write(rec.emergencyDeclarers[y].ToString() + "\r\n");
                                    }
                                }
                                sw.Flush();
                                sw.Close();

                                fileEx++;
                                offset += i;
                            } while (offset < atr.atrRecs.Count);
                            // Stores the counters back so the next archive continues both sheet
                            // sequences.
                            sheetEx = fileEx;
                            keySheetEx = empKeyFile;

                            // The key-time writer is open here whenever a record was written; the
                            // declarers writer may still be null.
                            empKeyDecFSW.Flush();
                            empKeyDecFSW.Close();
                            if (empKeyFSW != null)
                            {
                                empKeyFSW.Flush();
                                empKeyFSW.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            error = true;
                            Console.WriteLine(ex.ToString());
                        }
                    }
                    else  // Save as air time log file.
                    {
                        if (!alSave.FileName.EndsWith(".atr"))
                            alSave.FileName += ".atr";

                        try
                        {
                            // The first archive creates or truncates the file and later ones are
                            // appended, so every archive ends up in one .atr file.
                            FileStream fs = new FileStream(alSave.FileName, fi == 0 ? FileMode.Create : FileMode.Append);
                            fs.Write(fileTransfer.GetFileAsMS().ToArray(), 0, fileTransfer.GetFileAsMS().ToArray().Length);
                            fs.Flush();
                            fs.Close();
                        }
                        catch (Exception)
                        { 
                            error = true;
                        }
                    }
                    if (!error)
                    {
                        // Each download is started from the completion of the one before, so the
                        // archives are fetched one at a time in list order.
                        fi++;
                        if (fi < fc)
                        {
                            getArchiveFile();
                        }
                        else
                        {
                            done = true;
                            // Opens the save folder through the shell once fc files have been
                            // written.
                            Process.Start(alSave.Directory);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Error saving air time log file.");
                        error = true;
                    }
                }
                else
                {
                    MessageBox.Show("There is no air time log.");
                    error = true;
                }
            }
            else
            {
                MessageBox.Show("File transfer completed with errors. No files were saved.");
                error = true;
            }
            if (error || done)
            {
                FormClose();
            }
        }

        /// <summary>
        /// Completion handlers may run off the UI thread; in that case the close is posted with
        /// BeginInvoke and this call returns at once.
        /// </summary>
        private void FormClose()
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(FormClose));
                return;
            }
            Close();
        }

        /// <summary>
        /// Totals are updated for every packet, but a redraw only happens when more than 100 ms
        /// have passed since the last one.
        /// </summary>
        private void fileTransfer_PacketReceived(int bytesRecd, int fileLen)
        {
            totalBytesRecd += bytesRecd;
            totalPacketsRecd++;
            this.fileLen = fileLen;
            if ((DateTime.Now - lastUpdate).TotalMilliseconds > 100)
            {
                UpdateProgressBar();
                lastUpdate = DateTime.Now;
            }
        }

        /// <summary>
        /// Uses the same BeginInvoke hand-off as FormClose when called off the UI thread.
        /// </summary>
        private void UpdateProgressBar()
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(UpdateProgressBar));
                return;
            }
            // The maximum follows the current file's length, and totalBytesRecd is clamped so that
            // Value never exceeds it.
            pbarDownload.Maximum = fileLen;
            if (totalBytesRecd > pbarDownload.Maximum)
                totalBytesRecd = pbarDownload.Maximum;
            pbarDownload.Value = totalBytesRecd;
            // Speed is bytes/second ÷ 1000 × 8: 250000 bytes in 2 s give 1000. Remaining time is
            // remaining bytes ÷ byte rate: for a 1000000-byte file, (1000000−250000) ÷ 125000 = 6
            // s. {4} is the remaining time and {3} the elapsed time.
            lblStatus.Text = string.Format("Downloading at {0} kb/sec ... Estimated time remaining: {4}  \n" +
            "Total Bytes Recd: {1} - Total Packets Recd: {2} - Elapsed Time: {3} ", Math.Round((totalBytesRecd / stopWatch.Elapsed.TotalSeconds) / 1000 * 8, 0), totalBytesRecd, totalPacketsRecd, Main.GetElapsedTimeString((int)Math.Round(stopWatch.Elapsed.TotalSeconds, 0)), Main.GetElapsedTimeString((int)Math.Round(((pbarDownload.Maximum - pbarDownload.Value) / (pbarDownload.Value / (stopWatch.Elapsed.TotalSeconds))) ,0)));
            // Processes pending window messages so the bar and label repaint during the download.
            Application.DoEvents();
        }

        /// <summary>
        /// Stops the current transfer and detaches the archive handlers so no late completion or
        /// packet callback reaches the closing form.
        /// </summary>
        private void AirLogger_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (fileTransfer != null)
            {
                fileTransfer.Stop();
                fileTransfer.TransferCompleted -= new FileTransferHandler(fileTransfer_TransferCompleted);
                fileTransfer.PacketReceived -= new FileTransferPacketHandler(fileTransfer_PacketReceived);
                stopWatch.Stop();
            }
        }

        /// <summary>
        /// Runs only if the list transfer succeeded; it parses the entries and starts fetching from
        /// index fi.
        /// </summary>
        private void fileListTransfer_TransferCompleted()
        {
            stopWatch.Stop();
            if (fileTransfer.TransferSuccessful)
            {
                lnaf = MelderiaAirTimeRecord.ParseFiles(fileTransfer.GetFileAsMS().ToArray());
                if (lnaf.Count > 0)
                {
                    // fc is read from the static MelderiaAirTimeRecord.noEntriees, not from
                    // lnaf.Count.
                    fc = MelderiaAirTimeRecord.noEntriees;
                    getArchiveFile();
                }
                else
                {
                    MessageBox.Show("There is no air time log.");
                    FormClose();
                }
            }
        }

        /// <summary>
        /// Requests lnaf[fi] by name and, on a header reply, starts its transfer with both handlers
        /// attached. Each call replaces fileTransfer, so only the latest transfer is stopped on
        /// close.
        /// </summary>
        private void getArchiveFile()
        {
            NnmTrans nT = new NnmTrans(con);
            NnmFileXferReqPath newFilePath = new NnmFileXferReqPath();
            newFilePath.FileName = lnaf[fi].fileName;
            MelderiaNetMsg getMsg = nT.SendWait(newFilePath);
            if (getMsg != null && getMsg is NnmFileXferHdr)
            {
                NnmFileXferHdr nFXS = (NnmFileXferHdr)getMsg;
                fileTransfer = new FileTransfer(con, nFXS);

                fileTransfer.TransferCompleted += new FileTransferHandler(fileTransfer_TransferCompleted);
                fileTransfer.PacketReceived += new FileTransferPacketHandler(fileTransfer_PacketReceived);
                fileTransfer.Start();
                stopWatch.Start();
            }
            else
            {
                MessageBox.Show("An error occurred while getting air time logs.");
                FormClose();
            }
        }
    }
}
