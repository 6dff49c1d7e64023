/*
 * Converts an archive of event-log files into one output file on a background thread. Start
 * launches the thread, which runs DoConversion and then Convert: the archive holds a 16-bit entry
 * count, each entry prefixed by a 32-bit length. Each entry gets a parser; entries whose parser
 * version matches the output encoder are copied byte for byte, others are decoded and re-encoded
 * event by event. Progress, per-entry and end notifications are raised on the worker thread. Stop
 * sets the volatile cancel flag, which both copy loops check, waits for the thread and resets the
 * shared state fields.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Trident;

namespace NnmMessaging.EventLog
{

    public class MelderiaEvLgMultiFileConverter
    {
        /// <summary>
        /// Stop waits at most this long for the worker before resetting state.
        /// </summary>
        private const int WORKER_THREAD_JOIN_TIMEOUT_MS = 10000;

        private const int READ_BUFFER_SIZE = 0x1000;

        /// <summary>
        /// Created once in the constructor and reused on every run; its EncoderVersion decides
        /// whether an entry is copied raw or re-encoded.
        /// </summary>
        private MelderiaEventFactory outputEventEncoder;
        /// <summary>
        /// Public fields written by the worker thread while other threads may read them.
        /// </summary>
        public EvLgConversionStates ConversionState = EvLgConversionStates.SUCCESS;
        public EvLgConversionErrorStates ConversionErrorState;

        public event MelderiaEvLgFileConvertedEventHandler FileConvertingEvent;
        public event MelderiaEvLgConversionProgressChangedEventHandler FileConversionProgressChangedEvent;
        public event MelderiaEvLgConversionEndedEventHandler FileConversionEndedEvent;

        /// <summary>
        /// Last percentage raised; the progress event fires only when the rounded value changes.
        /// </summary>
        private int lastReportedFileConversionProgress = 0;

        /// <summary>
        /// A new temp file is created on each run and handed to FileConversionEndedEvent handlers.
        /// </summary>
        private NnmMessaging.Util.TempFile outputTempFile;
        public NnmMessaging.Util.TempFile OutputTempFile { get { return outputTempFile; } }

        private Thread converterThread;
        /// <summary>
        /// Volatile so the worker thread sees the flag that Stop sets on another thread.
        /// </summary>
        private volatile bool isCancel;

        public MelderiaEvLgMultiFileConverter()
        {
            outputEventEncoder = new MelderiaEventFactoryVersion1();
        }

        /// <summary>
        /// Returns at once, and the result arrives through FileConversionEndedEvent. Start clears
        /// only the cancel flag; state and error values from an earlier run stay until Stop calls
        /// ResetConverterState.
        /// </summary>
        public void Start(string inputPath)
        {
            isCancel = false;

            converterThread = new Thread(() => DoConversion(inputPath));
            // A background thread does not keep the process alive on exit.
            converterThread.IsBackground = true;
            converterThread.Name = "EvLg Converter Thread";
            converterThread.Start();
        }

        public void Stop()
        {
            isCancel = true;

            if (converterThread != null && converterThread.IsAlive)
            {
                //Allow the thread to terminate gracefully...with a timeout, of course.
                converterThread.Join(WORKER_THREAD_JOIN_TIMEOUT_MS);
            }

            //Now reset all state.
            ResetConverterState();
        }

        /// <summary>
        /// After Stop, ConversionState reads IDLE whatever the run's outcome was.
        /// </summary>
        private void ResetConverterState()
        {
            isCancel = false;
            ConversionState = EvLgConversionStates.IDLE;
            ConversionErrorState = EvLgConversionErrorStates.NONE;
            lastReportedFileConversionProgress = 0;
        }

        private void SetConversionState(EvLgConversionStates conversionState)
        {
            ConversionState = conversionState;
        }

        private void SetConversionErrorState(EvLgConversionErrorStates conversionErrorState)
        {
            ConversionErrorState = conversionErrorState;
        }

        /// <summary>
        /// Runs on the worker thread. It marks the run CONVERTING, converts into a new temp file,
        /// then raises the ended event with the final states whether the run succeeded, failed or
        /// was canceled.
        /// </summary>
        private void DoConversion(string inputFilePath)
        {
            SetConversionState(EvLgConversionStates.CONVERTING);

            outputTempFile = new NnmMessaging.Util.TempFile();

            // Opening the files happens outside Convert's try block, so a failure to open
            // is caught here and reported as a failed conversion through the ended event.
            try
            {
                // FileMode.Open throws if the input file does not exist.
                using (FileStream inputStream = new FileStream(inputFilePath, FileMode.Open, FileAccess.Read))
                using (FileStream outputStream = new FileStream(outputTempFile.FilePath, FileMode.Create, FileAccess.ReadWrite))
                {
                    Convert(inputStream, outputStream);
                }
            }
            catch (System.Exception)
            {
                SetConversionState(EvLgConversionStates.FAILURE);
                SetConversionErrorState(EvLgConversionErrorStates.PARSING_ERROR);
            }

            // Handlers run on the worker thread, not the caller's.
            if (FileConversionEndedEvent != null)
            {
                FileConversionEndedEvent(this, new MelderiaEvLgConversionEndedEventArgs(ConversionState, ConversionErrorState, outputTempFile));
            }
        }

        private void Convert(Stream ips, Stream os)
        {
            MelderiaEventFactory ev = null;
            int parserStreamId;
            long archiveEntryLen;
            long startPos;
            long archiveEndPos;
            MelderiaEvent e;

            try
            {
                // The output header is written before any entry is read.
                outputEventEncoder.EncodeHeader(os);

                // Entry count, read as a 16-bit value.
                int numWbFiles = ByteShift.GetUint16(ips);

                for (parserStreamId = 0; parserStreamId < numWbFiles; parserStreamId++)
                {
                    // The entry number passed to handlers starts at 1.
                    RaiseFileConverting(parserStreamId + 1, numWbFiles);

                    // The end position is taken before the parser reads anything, so the length
                    // covers the parser's own header too; for example, Position 6 and length 100
                    // give an end of 106.
                    archiveEntryLen = ByteShift.GetUint32(ips);
                    startPos = ips.Position;
                    archiveEndPos = ips.Position + archiveEntryLen;

                    // Picks a parser from the entry's leading bytes.
                    ev = MelderiaEventFactoryFactory.GetEventParser(ips);

                    if (ev == null)
                    {
                        // The entry is skipped by the seek below and the loop goes on, but the
                        // error state stays set, so the run ends as FAILURE.
                        SetConversionErrorState(EvLgConversionErrorStates.FILE_WITH_UNSUPPORTED_PARSER);
                    }
                    else if (outputEventEncoder.EncoderVersion == ev.EncoderVersion)
                    {
                        int b;

                        // Same encoder version: bytes are copied as they are and no progress
                        // events are raised; -1 from ReadByte ends the copy early.
                        while (ips.Position < archiveEndPos)
                        {
                            if (isCancel)
                            {
                                break;
                            }

                            b = ips.ReadByte();

                            if (b == -1)
                            {
                                break;
                            }

                            os.WriteByte((byte)b);
                        }
                    }
                    else
                    {
                        // Different version: each event is decoded and re-encoded; a null event is
                        // dropped.
                        while (ips.Position < archiveEndPos)
                        {
                            if (isCancel)
                            {
                                break;
                            }

                            e = ev.DecodeEvent(ips);
                            if (e != null)
                            {
                                outputEventEncoder.EncodeEvent(e, os);
                            }

                            // Progress is measured within the current entry from its start
                            // position, not across the whole archive.
                            RaiseFileConversionProgressChange(ips.Position - startPos, archiveEntryLen);
                        }
                    }

                    //this really should never need to happen
                    //but let's be extra safe
                    ips.Position = archiveEndPos;

                    // The seek above runs first, then a cancel stops the outer loop.
                    if (isCancel)
                    {
                        break;
                    }
                }

                // Cancel takes precedence over a recorded error, and an error takes precedence
                // over success.
                if (isCancel)
                {
                    SetConversionState(EvLgConversionStates.USER_CANCELED);
                }
                else if (ConversionErrorState == EvLgConversionErrorStates.NONE)
                {
                    SetConversionState(EvLgConversionStates.SUCCESS);
                }
                else
                {
                    SetConversionState(EvLgConversionStates.FAILURE);
                }
            }
            catch (System.Exception)
            {
                // Exceptions raised inside Convert end here, so DoConversion's own catch sees only
                // failures to open the files.
                SetConversionState(EvLgConversionStates.FAILURE);
                SetConversionErrorState(EvLgConversionErrorStates.PARSING_ERROR);
            }
            finally
            {
                // Runs on normal exit, on cancel and on exception.
                if (ev != null)
                {
                    ev.Stop();
                }
                if (outputEventEncoder != null)
                {
                    outputEventEncoder.Stop();
                }
            }
        }

        private void RaiseFileConverting(int count, int total)
        {
            if (FileConvertingEvent != null)
            {
                FileConvertingEvent(this, new MelderiaEvLgFileConvertedEventArgs(count, total));
            }
        }

        /// <summary>
        /// A total of zero raises nothing, which avoids dividing by zero.
        /// </summary>
        private void RaiseFileConversionProgressChange(long bytesParsed, long totalToParse)
        {
            if (totalToParse > 0)
            {
                // Rounds half away from zero: 1 of 3 bytes gives 33, 2 of 3 gives 67, and 50.5%
                // gives 51.
                int progressPercentRoundedUp =
                    (int)Math.Round(((double)bytesParsed / (double)totalToParse) * 100, 0, MidpointRounding.AwayFromZero);

                // Since the last value starts at 0, a 0% reading is never reported until the value
                // has changed.
                if (progressPercentRoundedUp != lastReportedFileConversionProgress)
                {
                    lastReportedFileConversionProgress = progressPercentRoundedUp;

                    if (FileConversionProgressChangedEvent != null)
                    {
                        FileConversionProgressChangedEvent(this, new MelderiaEvLgConversionProgressChangedEventArgs(progressPercentRoundedUp));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Carries the 1-based entry number and the entry total for FileConvertingEvent.
    /// </summary>
    public class MelderiaEvLgFileConvertedEventArgs : EventArgs
    {
        public int Count { get; set; }
        public int Total { get; set; }

        public MelderiaEvLgFileConvertedEventArgs(int count, int total)
        {
            Count = count;
            Total = total;
        }
    }

    /// <summary>
    /// Carries a whole percentage from 0 to 100 for the current entry.
    /// </summary>
    public class MelderiaEvLgConversionProgressChangedEventArgs : EventArgs
    {
        public int Progress { get; set; }

        public MelderiaEvLgConversionProgressChangedEventArgs(int progress)
        {
            Progress = progress;
        }
    }

    /// <summary>
    /// Carries the final state, the error state and the temp file holding the output.
    /// </summary>
    public class MelderiaEvLgConversionEndedEventArgs : EventArgs
    {
        public EvLgConversionStates ConversionState { get; set; }
        public EvLgConversionErrorStates ConversionErrorState { get; set; }
        public NnmMessaging.Util.TempFile OutputTempFile { get; set; }

        public MelderiaEvLgConversionEndedEventArgs(EvLgConversionStates conversionState, EvLgConversionErrorStates errorState, NnmMessaging.Util.TempFile outputTempFile)
        {
            ConversionState = conversionState;
            ConversionErrorState = errorState;
            OutputTempFile = outputTempFile;
        }
    }
}
