using System;
using System.Threading;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;

namespace WMR100WxStation
{
    /// <summary>
    /// request file compression via 7zip.  The original files can optionally be deleted as well.
    /// 
    /// To use, invoke the operation via CompressFile or CompressFiles; these return false if the compression software
    /// is not installed.  Once started, the Busy property can be used to 
    /// determine if the operation has finished.  An event CompressionFinishedCallback can be used to execute a callback function
    /// when the compression finishes, instead of polling the Busy property.
    /// 
    /// </summary>
    class FileCompressor
    {
        private bool mSevenZipInstalled;
        private string mExecPath;
        private string[] mFilePaths;
        private string mArguments;
        private string mTestArgs;
        private bool mDeleteFile;
        //timeout of 15 mins
        private int mCompressTimeoutMsec = 900000;
        //the thread where the compression job is running
        private Thread mWorker = null;
        //true after job has finished
        private bool mOperationComplete = false;
        //true only if the job has finished successfully
        private bool mOperationSuccessful = false;
        public event EventHandler CompressionFinishedCallback;

        /// <summary>
        /// constructor
        /// </summary>
        public FileCompressor()
        {
            mSevenZipInstalled = false;
            RegistryKey local = Registry.LocalMachine;
            // The install is found under HKLM\software\7-zip. If the key or its string "path"
            // value is absent, every operation returns false.
            RegistryKey key = local.OpenSubKey("software\\7-zip");
            if (key != null)
            {
                // Only a string value is accepted. 7z.exe is assumed to sit directly in that
                // folder.
                Object exePath = key.GetValue("path");
                if ((exePath == null) || (exePath.GetType() != typeof(string)))
                    return;
                mExecPath = ((string)exePath) + "\\7z.exe";
                mSevenZipInstalled = true;
            }
        }


        public bool Busy
        {
            get
            {
                // This is false before any job starts and after Cleanup clears mWorker, even if no
                // job completed.
                return ((mWorker != null) && !mOperationComplete);
            }
        }

        public void Cleanup()
        {
            mOperationComplete = false;
            if (mWorker != null)
            {
                try
                {
                    // The previous job gets one second to finish, then it is aborted. The abort
                    // lands in the ThreadAbortException handler in CompressWorker.
                    if (!mWorker.Join(1000))
                    {
                        mWorker.Abort();
                        mWorker.Join();
                    }
                }
                catch
                { }
                mWorker = null;
            }
        }

        /// <summary>
        /// compress a file 
        /// </summary>
        /// <param name="FilePath">full path to the file to be compressed</param>
        /// <param name="DeleteAfterCompress">if true the original file will be deleted after successful compression</param>
        /// <returns></returns>
        public bool CompressFile(string FilePath, bool DeleteAfterCompress)
        {
            string[] paths = new string[1];
            // For example, "C:\logs\wx.csv" becomes "C:\logs\wx.7z", in the same folder as the
            // source.
            string archivePath = Path.ChangeExtension(FilePath, ".7z");
            paths[0] = FilePath;
            return CompressFiles(paths, archivePath, DeleteAfterCompress);
        }

        /// <summary>
        /// compress one or more files into a 7zip archive
        /// </summary>
        /// <param name="FilePaths">full path to the files to be compressed</param>
        /// <param name="ArchivePath">the path to the archived file</param>
        /// <param name="DeleteAfterCompress">flag to delete original files after compression</param>
        /// <returns></returns>
        public bool CompressFiles(string[] FilePaths, string ArchivePath, bool DeleteAfterCompress)
        {
            if (!mSevenZipInstalled)
                return false;
            // verify that the provided files exist before performing 7z.exe operation
            foreach (string filePath in FilePaths)
            {
                // A single missing input rejects the whole request before any previous job is
                // cleaned up or a new one started.
                if (!File.Exists(filePath))
                    return false;
            }
            // cleanup last job
            Cleanup();

            //copy the file names to internal storage
            mFilePaths = (string[])FilePaths.Clone();

            //build the arguments for 7zip process and start compress process
            mArguments = "a \"" + ArchivePath + "\"";
            foreach (string filePath in FilePaths)
            {
                mArguments += " \"" + filePath + "\"";
            }
            // -mx=9 selects 7-Zip's maximum compression level, which is the slowest.
            mArguments += " -mx=9";
            // The test command re-reads the archive just written. The originals are deleted only
            // if this also exits with 0.
            mTestArgs = "t \"" + ArchivePath + "\"";
            mDeleteFile = DeleteAfterCompress;
            ThreadStart job = new ThreadStart(CompressWorker);
            // Only one worker is tracked at a time. Cleanup above has already joined or aborted
            // the previous one.
            mWorker = new Thread(job);
            mWorker.Start();
            return true;
        }

        /// <summary>
        /// decompression of a single 7zip archive file.  This method blocks waiting for the decompression to
        /// complete.  If the decompressed .csv file already exists, the decompression is skipped.
        /// 
        /// The Directory string is modified by adding a \ terminator at the end if it does not already have one.
        /// The Filename string typically does not contain a directory, although 7zip will accept this.
        /// The decompressed file is expected to have the Filename with a .csv extension.
        /// 
        /// filepath = Directory + Filename
        /// 
        /// </summary>
        /// <param name="Directory">the directory containing the compress file</param>
        /// <param name="Filename">the filename of the file to be decompressed</param>
        /// <param name="DeleteAfterDecompress"></param>
        /// <returns></returns>
        public bool DecompressFile(string Directory, string Filename, bool DeleteAfterDecompress)
        {
            //check if Directory includes a termination char and add one if needed
            if (!Directory.EndsWith("\\"))
                Directory += "\\";
            //combine directory and filename into a single path
            string filePath = Directory + Filename;
            if (!mSevenZipInstalled)
                return false;
            //confirm that the file to be decompressied exits
            if (!File.Exists(filePath))
                return false;
            //check if the decompressed file already exists and skip if it does
            string decompressedName = Path.GetFileNameWithoutExtension(filePath);
            // For example, Directory "C:\logs\" and Filename "wx.7z" give "C:\logs\wx.csv".
            string decompressFilePath = Directory + decompressedName + ".csv";
            // An existing .csv counts as success and 7z is not run. A stale or partial .csv is
            // therefore never replaced.
            if (File.Exists(decompressFilePath))
                return true;

            //build the arguments for 7zip process and start decompress process
            mArguments = "e \"" + filePath + "\" -o\"" + Directory + "\"";
            // A null value tells CompressWorker to skip the integrity test step.
            mTestArgs = null;
            mDeleteFile = DeleteAfterDecompress;
            //execute same as file compression, waiting to complete
            Cleanup();
            mFilePaths = new string[] { filePath };
            bool successful = true;
            ThreadStart job = new ThreadStart(CompressWorker);
            mWorker = new Thread(job);
            mWorker.Start();
            if (mWorker != null)
            {
                // Extraction blocks the caller for up to 100000 ms (100 s) before the worker is
                // aborted and false is returned.
                if (!mWorker.Join(100000))
                {
                    successful = false;
                    mWorker.Abort();
                    mWorker.Join();
                }
                else
                    successful = mOperationSuccessful;
                mWorker = null;
            }
            else
                successful = false;
            return successful;

        }
        /// <summary>
        /// helper method to wait until the 7zip process has completed
        /// </summary>
        /// <param name="proc">a Process object which has been previously started</param>
        /// <returns>true if the process has completed, false otherwise</returns>
        private bool WaitForExit(Process proc)
        {
            // This polls about once a second with no upper limit. A hung 7z process keeps the
            // worker alive until it is aborted.
            while (!proc.HasExited)
            {
                //sleep for a prime, in hopes of not synchronizing with bad timing
                Thread.Sleep(1011);
            }
            return proc.HasExited;
        }

        /// <summary>
        /// worker method for file compression thread
        /// </summary>
        private void CompressWorker()
        {
            // Flags are reset on the worker itself, so a caller polling Busy right after Start
            // sees a running job.
            mOperationComplete = false;
            mOperationSuccessful = false;
            try
            {
                Process proc = new Process();
                bool started = false;
                try
                {
                    proc.StartInfo.Arguments = mArguments;
                    proc.StartInfo.CreateNoWindow = true;
                    proc.StartInfo.FileName = mExecPath;
                    proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    // Start failures such as a missing exe are swallowed here and show up only as
                    // started == false.
                    started = proc.Start();
                }
                catch
                { }
                //check if the exec started correctly
                if (!started)
                    goto skipToEnd;

                bool exited = WaitForExit(proc);
                bool success = false;
                if (exited)
                {
                    // 7z reports success only with exit code 0. Warnings and errors give nonzero
                    // codes and stop the job here.
                    if (proc.ExitCode == 0)
                        success = true;
                }
                else
                {
                    proc.Kill();
                }

                if (!success)
                    goto skipToEnd;

                // This second 7z run overwrites success, so deletion depends on the test result
                // and not on the add.
                if (mTestArgs != null)
                {
                    proc = new Process();
                    started = false;
                    try
                    {
                        proc.StartInfo.Arguments = mTestArgs;
                        proc.StartInfo.CreateNoWindow = true;
                        proc.StartInfo.FileName = mExecPath;
                        proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        started = proc.Start();
                    }
                    catch
                    { }
                    //check if the exec started correctly
                    if (!started)
                        goto skipToEnd;

                    exited = WaitForExit(proc);
                    success = false;
                    if (exited)
                    {
                        if (proc.ExitCode == 0)
                            success = true;
                    }
                    else
                    {
                        proc.Kill();
                    }
                }

                // Deletion needs both the add and the test to exit with 0. mOperationSuccessful
                // records the 7z result.
                mOperationSuccessful = success;
                if ((success) && (mDeleteFile))
                {
                    foreach (string filePath in mFilePaths)
                    {
                        // If a delete throws, the remaining files are kept and the general catch
                        // below clears the success flag.
                        File.Delete(filePath);
                    }
                    //if excpetion occurs, the original file(s) will not be deleted
                    mOperationSuccessful = true;
                }
            }
            catch (ThreadAbortException)
            {
                //bail out, no callback
                mOperationSuccessful = false;
                // An aborted job still marks itself complete so that Busy turns false, but it
                // raises no callback.
                mOperationComplete = true;
                return;
            }
            catch
            {
                mOperationSuccessful = false;
            }
        // The callback runs on the worker thread before mOperationComplete is set, so Busy still
        // reads true inside the handler. Marshal to the UI thread before touching controls.
        skipToEnd:
            if (CompressionFinishedCallback != null)
                CompressionFinishedCallback(this, new EventArgs());
            mOperationComplete = true;
        }
    }
}
