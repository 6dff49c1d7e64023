/*
 * Appends text lines to DebugLog.txt in the temp folder without making callers wait on file I/O.
 * WriteLn puts each line into readQ. A background read thread moves batches from readQ into
 * writeQ, and a background write thread flushes writeQ to the file at most about once per second.
 * Both threads share the isRunning flag. The single instance is created on the first GetInstance
 * call and starts both threads in its constructor.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;

namespace NnmMessaging
{
    public class DebugLogger
    {
        public const String LOG_FILE_NAME = "DebugLog.txt";

        private static object lockInstance = new object();
        private static DebugLogger instance = null;
        public static DebugLogger GetInstance()
        {
            DebugLogger ret = null;
            // Creation happens under the lock, so concurrent first calls get the same instance and
            // the worker threads are started once.
            lock(lockInstance)
            {
                if(instance == null)
                {
                    instance = new DebugLogger();
                    ret = instance;
                }
                else
                {
                    ret = instance;
                }
            }

            return ret;
        }

        private String outputPath = "";

        private Queue<String> readQ = new Queue<string>();
        private bool isRunning;
        private Thread readWorkerThread;

        private Queue<String> writeQ = new Queue<string>();
        private Thread writeWorkerThread;

        private DebugLogger()
        {
            outputPath = Path.Combine(Path.GetTempPath(), LOG_FILE_NAME);
            isRunning = true;
            readWorkerThread = new Thread(ReadWorker) { IsBackground = true, Name = "DebugLogger Read" };
            writeWorkerThread = new Thread(WriteWorker) { IsBackground = true, Name = "DebugLogger Write" };
            readWorkerThread.Start();
            writeWorkerThread.Start();
        }

        /// <summary>
        /// Clears the flag that both loops test. Each loop notices within about a second because
        /// its wait times out after 1000 ms. The method then waits for the read thread to exit.
        /// </summary>
        public void Stop()
        {
            if(isRunning)
            {
                isRunning = false;
                if(readWorkerThread != null)
                {
                    readWorkerThread.Join();
                }

                readWorkerThread = null;
            }
        }

        public void WriteLn(String item)
        {
            lock (readQ)
            {
                readQ.Enqueue(item);
                // Pulse wakes the read worker right away instead of letting it sit out its
                // one-second timeout.
                Monitor.Pulse(readQ);
            }
        }

        private void ReadWorker()
        {
            while (isRunning)
            {
                lock (readQ)
                {
                    // Monitor.Wait must be called while holding the lock. It releases readQ during
                    // the wait, so WriteLn can enqueue in the meantime.
                    Monitor.Wait(readQ, 1000);
                }

                if (readQ.Count > 0)
                {
                    String[] items = null;
                    lock (readQ)
                    {
                        // The snapshot and the clear happen under one lock, so no line is lost or
                        // moved twice between the queues.
                        items = readQ.ToArray();
                        readQ.Clear();
                    }

                    lock (writeQ)
                    {
                        for (int i = 0; i < items.Length; i++)
                        {
                            writeQ.Enqueue(items[i]);
                        }

                        Monitor.PulseAll(writeQ);
                    }
                }
            }
        }

        private void WriteWorker()
        {
            // Starting at DateTime.MinValue makes the first batch eligible for writing at once.
            DateTime lastWrite = DateTime.MinValue;

            while (isRunning)
            {
                lock (writeQ)
                {
                    Monitor.Wait(writeQ, 1000);
                }

                TimeSpan elapsedTime = DateTime.Now.Subtract(lastWrite);
                // Writes are throttled: a batch is flushed only if more than 1000 ms have passed
                // since the last flush. A line queued 0.3 s after a flush stays in writeQ until a
                // pass more than 1 s after that flush.
                if (writeQ.Count > 0 && elapsedTime.TotalMilliseconds > 1000)
                {
                    String[] items = null;
                    lock (writeQ)
                    {
                        items = writeQ.ToArray();
                        writeQ.Clear();
                    }

                    if (items != null)
                    {
                        // The file is opened in append mode for each batch and closed again. Any
                        // exception is swallowed, which discards that batch.
                        try
                        {
                            using (System.IO.StreamWriter wr = new System.IO.StreamWriter(outputPath, true))
                            {
                                for (int i = 0; i < items.Length; i++)
                                {
                                    wr.WriteLine(items[i]);
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // This is set after every flush attempt, so a failed write also restarts the
                    // one-second throttle.
                    lastWrite = DateTime.Now;
                }
            }
        }
    }
}
