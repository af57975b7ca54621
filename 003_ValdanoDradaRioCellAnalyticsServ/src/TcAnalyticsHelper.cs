/*
 * Times a user action, runs it inside a nested writer scope, and afterwards writes one user-action
 * message for it. It also provides SHA-512 hashing helpers. The synchronous overload wraps the
 * action in a completed task and blocks on the asynchronous one. A failure is written as a message
 * before it propagates. Cancellation is written too, and is then swallowed.
 */
using System;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading.Tasks;
using Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages;
using Valdano.DradaRio.Cell.TechnologyBase;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication
{
    public static class TcAnalyticsHelper
    {
        public static string GetEncryptedWindowsUserName()
        {
            return GetEncryptedString(Environment.UserName);
        }

        /// <summary>
        /// Hashes rather than encrypts. The ASCII bytes go through SHA-512, and the 64-byte digest
        /// becomes an 88-character Base64 string. Null input throws.
        /// </summary>
        public static string GetEncryptedString(string plainText)
        {
            byte[] plainTextBytes = Encoding.ASCII.GetBytes(plainText);
            var sha512Provider = new System.Security.Cryptography.SHA512CryptoServiceProvider();
            byte[] encryptedBytes = sha512Provider.ComputeHash(plainTextBytes);
            return Convert.ToBase64String(encryptedBytes);
        }

        public static void ExecuteAndSend(string actionId, string actionType, Action action, Func<TimeSpan, TcUserActionMessage> onSuccess = null)
        {
            try
            {
                ExecuteAndSend(actionId, actionType, () =>
                {
                    action();
                    return Task.CompletedTask;
                }, onSuccess)
                .Wait();
            }
            catch (AggregateException ex)
            {
                // Wait wraps failures in AggregateException. The loop finds the innermost
                // exception, and ExceptionDispatchInfo rethrows it with its original stack trace,
                // matching what the async overload throws.
                Exception firstException = ex;
                while (firstException is AggregateException)
                {
                    firstException = firstException.InnerException;
                }
                ExceptionDispatchInfo.Capture(firstException).Throw();
            }
        }

        public static async Task ExecuteAndSend(string actionId, string actionType, Func<Task> action, Func<TimeSpan, TcUserActionMessage> onSuccess = null)
        {
            var sw = Stopwatch.StartNew();
            Exception exceptionDuringExecution = null;
            try
            {
                // Messages the action writes meanwhile are flagged as nested. The scope is
                // disposed before catch and finally run, so this action's own message is not.
                using (TcAnalyticsWriter.Current.Nested())
                {
                    await action();
                }
            }
            catch (OperationCanceledException ex)
            {
                // Recorded but not rethrown, so the returned task completes normally.
                exceptionDuringExecution = ex;
            }
            catch (Exception ex)
            {
                exceptionDuringExecution = ex;
                throw;
            }
            finally
            {
                sw.Stop();
                if (exceptionDuringExecution != null)
                {
                    var errorMessage = new TcUserActionMessage(actionId, actionType, sw.Elapsed, exceptionDuringExecution);
                    TcAnalyticsWriter.Current.WriteMessage(errorMessage);
                }
                else
                {
                    // onSuccess receives the measured time and may return a more specific message.
                    // It is used only when no exception occurred.
                    var successMessage = onSuccess != null
                        ? onSuccess(sw.Elapsed)
                        : new TcUserActionMessage(actionId, actionType, sw.Elapsed);
                    TcAnalyticsWriter.Current.WriteMessage(successMessage);
                }
            }
        }
    }
}
