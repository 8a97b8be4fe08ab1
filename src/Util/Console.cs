using System;
using System.Threading;

namespace Talnelia.Util {
    /// <summary>
    /// Helper methods may put in class Global or another class but created this class to encapsulate Console specific functions
    /// </summary>
    static class Console {
        private delegate void InputFunction();

        // One reader thread and its events serve every call, so a reader left blocked by a timeout
        // hands its line to the next call.
        static AutoResetEvent getInput = new AutoResetEvent(false);
        static AutoResetEvent receivedInput = new AutoResetEvent(false);
        static String inputValue = "";
        static Thread threadGetInput;

        public static String TimedInput(int secondsToWait) {
            // The reader loops forever, reading one line each time getInput is signalled.
            InputFunction inputFunction = delegate() {
                while(true) {
                    getInput.WaitOne();
                    inputValue = System.Console.ReadLine();
                    receivedInput.Set();
                }
            };

            if(threadGetInput == null) {
                threadGetInput = new Thread(new ThreadStart(inputFunction));
                // Background, so a reader still blocked in ReadLine after a timeout does not keep the
                // process alive.
                threadGetInput.IsBackground = true;
                threadGetInput.Start();
            }

            getInput.Set();
            // Waits secondsToWait * 1000 ms, so 5 gives 5000. A line typed after the timeout is
            // not returned by this call but by the next one.
            if(receivedInput.WaitOne(secondsToWait * 1000))
                return inputValue;
            else {
                throw new TimeoutException(String.Format("User did not provide input within the timelimit of {0} seconds.", secondsToWait.ToString()));
            }
        }
    }
}
