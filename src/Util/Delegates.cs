/*
 * Runs a function up to a set number of times, pausing after each failure, and reports whether any
 * attempt succeeded.
 */
using System;
using System.Threading;
namespace Talnelia.Util
{
    internal static class Delegates
    {
        //*******************************************************************************************
        #region Public Methods

        public static bool TryCodeBlock<T>(Func<T> action, out T result, Action<Exception> onException = null, Action onFinally = null, int attempts = 1, int pauseOnException = 0)
        {
            // Example: with attempts 3 and two failures, onException and the pause run twice,
            // onFinally runs three times, and true is returned with the third result. An attempts
            // value below 1 skips the loop, giving false and default(T).
            for (int currentTry = 1; currentTry <= attempts; currentTry++)
            {
                try
                {
                    result = action();
                    return true;
                }
                catch (Exception ex)
                {
                    onException?.Invoke(ex);
                    // Vertraag voor een kleine pauze
                    Thread.Sleep(pauseOnException);
                }
                finally
                {
                    onFinally?.Invoke();
                }
            }
            result = default(T);
            return false;
        }
        #endregion
    }
}
