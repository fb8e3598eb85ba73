/*
 * Keeps lottery results refreshed in the background for whichever lottery the configuration
 * currently selects. The constructor builds one ResultScraper per lottery type, then starts a
 * worker thread that runs one initial refresh and a monitor thread that waits for that worker to
 * finish before refreshing in a loop. RefreshResults picks the scraper whose lottery matches the
 * configured lottery ID and brackets the work with progress-bar start and end calls marshalled
 * onto the main form. Initialized, set once the first refresh returns, gates both the progress-bar
 * start and automated refreshes. StopAll sets StopRequested and aborts both threads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

using IntelligentPlanning;
using AppStartup;
using AppResources;
using LotteryResultScraper;

namespace LotteryMonitoring
{
    /// <summary>
    /// Owns the scrapers and the two background threads, and passes itself to every scraper it
    /// builds.
    /// </summary>
    class LotteryWatcher
    {
        /// <summary>
        /// ThreadStartHandler and ThreadEndHandler wrap the main form's progress-bar start and end
        /// methods so RefreshResults can run them through Invoke.
        /// </summary>
        public delegate void ThreadStartHandler();
        public delegate void NotifyHandler(); 
        public delegate void ThreadEndHandler();
        public delegate void WebStatusHandler(string pWeb, string pStatus);
        public delegate void CountChangedHandler(int pCount); 
        public delegate void DataReceivedHandler(List<string> pDataList, ConfigurationStatus.LotteryType pLottery); 
        /// <summary>
        /// One scraper per lottery type, each built with this watcher; a RefreshResults pass calls
        /// PublishResults on at most one of them.
        /// </summary>
        public ResultScraper CqsscPlanner;
        public ResultScraper WfcPlanner;
        public ResultScraper FfcPlanner;
        public ResultScraper LeFfcPlanner;
        public ResultScraper LeSscPlanner;
        public ResultScraper IrlfcPlanner;
        public ResultScraper IrwfcPlanner;
        public ResultScraper TjsscPlanner;
        public ResultScraper XjsscPlanner;
        public ResultScraper KrsscPlanner;
        public ResultScraper TxsscPlanner; 

        //工作線程
        public Thread WorkerThread;
        public Thread MonitorThread;
        /// <summary>
        /// The threads StopAll aborts: the monitor, then the worker, added after both have started.
        /// </summary>
        private List<Thread> threads;
        private List<Boolean> stopFlags;
        /// <summary>
        /// Checked by MonitorLoop before each pass; only StopAll sets it to true.
        /// </summary>
        public Boolean StopRequested;
        /// <summary>
        /// False until the first LoadResults call returns; while false, RefreshResults starts the
        /// progress bar and IsAutomationReady reports false.
        /// </summary>
        public Boolean Initialized;

        /// <summary>
        /// Automated refreshes need both the main form's automation state on and the initial load
        /// finished; automation on with Initialized still false gives false.
        /// </summary>
        public Boolean IsAutomationReady()
        {
            if (ApplicationStarter.MainForm.GetAutomationState)
            {
                return Initialized;
            }
            else
            {
                return false;
            }
        }
        
        public LotteryWatcher()
        {
            threads = new List<Thread>();
            stopFlags = new List<bool>();
             
            StopRequested = false;
            Initialized = false;

            CqsscPlanner = new ResultScraper(this, ConfigurationStatus.LotteryType.CQSSC);
            WfcPlanner = new ResultScraper(this, ConfigurationStatus.LotteryType.WFC);
            FfcPlanner = new ResultScraper(this, ConfigurationStatus.LotteryType.FFC);
            LeFfcPlanner = new ResultScraper(this, ConfigurationStatus.LotteryType.LeFFC);
            LeSscPlanner = new ResultScraper(this, ConfigurationStatus.LotteryType.LeSSC);
            IrlfcPlanner = new ResultScraper(this, ConfigurationStatus.LotteryType.IRLFC);
            IrwfcPlanner = new ResultScraper(this, ConfigurationStatus.LotteryType.IRWFC);
            TjsscPlanner = new ResultScraper(this, ConfigurationStatus.LotteryType.TJSSC);
            XjsscPlanner = new ResultScraper(this, ConfigurationStatus.LotteryType.XJSSC);
            KrsscPlanner = new ResultScraper(this, ConfigurationStatus.LotteryType.KRSSC);
            TxsscPlanner = new ResultScraper(this, ConfigurationStatus.LotteryType.TXSSC);

            // The worker gets true as its argument, so its refresh runs a scraper instead of only
            // showing and ending the progress bar.
            WorkerThread = new Thread(LoadResults);
            WorkerThread.IsBackground = true;
            WorkerThread.Start(true); 

            // The monitor starts at once but only polls every second until the worker reaches the
            // Stopped state.
            MonitorThread = new Thread(MonitorLoop);
            MonitorThread.IsBackground = true;
            MonitorThread.Start();

           
            threads.Add(MonitorThread);
            threads.Add(WorkerThread);
            stopFlags.Add(StopRequested); 
        }

        /// <summary>
        /// Asks the monitor loop to end and aborts every tracked thread, the worker and the monitor.
        /// </summary>
        public void StopAll()
        {
            StopRequested = true;
            int index  ;
            for (index=0; index < stopFlags.Count; index++)
            {
                stopFlags[index] = true;
            }

            // Aborts go to the threads in the order they were added, the monitor first, then the
            // worker.
            for (index = 0; index < threads.Count; index++)
            {
                threads[index].Abort();
            }
        }

        /// <summary>
        /// Returns false when the chosen scraper's PublishResults returns false or anything throws,
        /// and true when b is false or no lottery ID matches.
        /// </summary>
        private Boolean RefreshResults(Boolean b)
        {
             
            Boolean result = true; 
            try
            {
                // Only a refresh before the first load has finished starts the progress bar;
                // Invoke runs it on the UI thread and waits for it.
                if (!Initialized)
                {
                    ApplicationStarter.MainForm.Invoke(new ThreadStartHandler(ApplicationStarter.MainForm.ThreadStart));//初始化下載進度條
                }

                // Each branch compares the configured lottery ID with a phrase from the string
                // table; the first match wins, so at most one scraper publishes.
                if (b)
                {

                    if (ThemeResources.ConfigurationStatus.Lottery.ID == ConstantPool.StringTable.GetPhrase(4016))
                    {
                        result = CqsscPlanner.PublishResults();
                    }
                    else if (ThemeResources.ConfigurationStatus.Lottery.ID == ConstantPool.StringTable.GetPhrase(26450))
                    {
                        result = WfcPlanner.PublishResults();
                    }
                    else if (ThemeResources.ConfigurationStatus.Lottery.ID == ConstantPool.StringTable.GetPhrase(26474))
                    {
                        result = FfcPlanner.PublishResults();
                    }
                    else if (ThemeResources.ConfigurationStatus.Lottery.ID == ConstantPool.StringTable.GetPhrase(26484))
                    {
                        result = LeFfcPlanner.PublishResults();
                    }
                    else if (ThemeResources.ConfigurationStatus.Lottery.ID == ConstantPool.StringTable.GetPhrase(26498))
                    {
                        result = LeSscPlanner.PublishResults();
                    }
                    else if (ThemeResources.ConfigurationStatus.Lottery.ID == ConstantPool.StringTable.GetPhrase(26526))
                    {
                        result = IrlfcPlanner.PublishResults();
                    }
                    else if (ThemeResources.ConfigurationStatus.Lottery.ID == ConstantPool.StringTable.GetPhrase(26554))
                    {
                        result = IrwfcPlanner.PublishResults();
                    }
                    else if (ThemeResources.ConfigurationStatus.Lottery.ID == ConstantPool.StringTable.GetPhrase(26678))
                    {
                        result = XjsscPlanner.PublishResults();
                    }
                    else if (ThemeResources.ConfigurationStatus.Lottery.ID == ConstantPool.StringTable.GetPhrase(26582))
                    {
                        result = TjsscPlanner.PublishResults();
                    }
                    else if (ThemeResources.ConfigurationStatus.Lottery.ID == ConstantPool.StringTable.GetPhrase(26614))
                    {
                        result = KrsscPlanner.PublishResults();
                    }
                    else if (ThemeResources.ConfigurationStatus.Lottery.ID == ConstantPool.StringTable.GetPhrase(26642))
                    {
                        result = TxsscPlanner.PublishResults();
                    } 
                }

                // The end call runs only when the progress bar is fully opaque, and is skipped
                // otherwise.
                if (ApplicationStarter.MainForm.runProgress.Opacity == 1)
                ApplicationStarter.MainForm.Invoke(new ThreadEndHandler(ApplicationStarter.MainForm.ThreadEnd));//結束下載進度條
            }
            catch
            { 
                // A failed refresh is no success, and the progress bar it showed ends.
                result = false;
                // Ending the bar can itself throw; that error is swallowed so the method still
                // returns false.
                try { ApplicationStarter.MainForm.Invoke(new ThreadEndHandler(ApplicationStarter.MainForm.ThreadEnd)); }
                catch { }
            } 

            return result;
        }
 

        /// <summary>
        /// Thread entry for the worker; the argument goes through Convert.ToBoolean, and
        /// Initialized becomes true even when the refresh failed, since its result is ignored.
        /// </summary>
        public void LoadResults(Object b)
        {
            RefreshResults(Convert.ToBoolean(b));
            Initialized = true;
        }

        private void MonitorLoop()
        {
            while (!StopRequested)
            {
                // Until the worker's one-off refresh has finished, wait a second and check again
                // without refreshing.
                if (WorkerThread.ThreadState != System.Threading.ThreadState.Stopped)
                {
                    System.Threading.Thread.Sleep(1000);
                    continue;
                }
                try
                {
                    // Refreshes only while automation is on and the first load is done; the catch
                    // keeps an exception from IsAutomationReady from ending the loop.
                    if (IsAutomationReady())
                    {
                        RefreshResults(true);
                    } 
                }
                catch
                {
                }
                // The wait between passes comes from the CQSSC scraper's state, whichever lottery
                // is selected.
                System.Threading.Thread.Sleep(CqsscPlanner.state.TimeoutMs);   
            }
        }  
    }
}
