using System;
using System.Threading;

namespace Talnelia.Util
{
    internal static class ConsoleInput
    {
        //*******************************************************************************************
        #region Private Delegates

        private delegate void InputFunction();

        #endregion

        // The reader thread waits on getInput, and receivedInput is raised once a line has
        // been read. One reader and its events serve every call, so a reader left blocked by a
        // timeout hands its line to the next call.
        private static readonly AutoResetEvent getInput = new AutoResetEvent(false);
        private static readonly AutoResetEvent receivedInput = new AutoResetEvent(false);
        private static string inputValue = "";
        private static Thread reader;

        //*******************************************************************************************
        #region Public Methods

        public static string TimedInput(int secondsToWait)
        {
            InputFunction inputFunction = new InputFunction(delegate
            {
                // The reader thread loops forever and waits for the next signal; as a background
                // thread it never keeps the process alive.
                while (true)
                {
                    getInput.WaitOne();
                    inputValue = System.Console.ReadLine();
                    receivedInput.Set();
                }
            });

            //Thread to get user input, and block itself (started once, on the first call).
            if (reader == null)
                (reader = new Thread(() => inputFunction())
                { IsBackground = true }).Start();

            //Tell the 'getInput' thread to wake up.
            getInput.Set();

            //Wait 'secondsToWait' seconds.
            if (receivedInput.WaitOne(secondsToWait * 1000))
                return inputValue;

            //Throw exception
            throw new TimeoutException($"User did not provide input within the timelimit of {secondsToWait} seconds.");
        }
        #endregion
    }
}
