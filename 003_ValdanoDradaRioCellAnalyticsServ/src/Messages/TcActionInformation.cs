/*
 * Turns the outcome of a user action into the fields sent for it: id, type, duration in
 * milliseconds, a status string and the error message. The status depends on the exception. No
 * exception gives completed. OperationCanceledException and its subclasses give canceled,
 * TcApiException gives denied, and any other exception gives failed.
 */
using System;
using Valdano.DradaRio.Cell.TechnologyBase;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcActionInformation
    {
        public TcActionInformation(string id, string type, TimeSpan elapsed, Exception exception = null)
        {
            // Wrappers from Task.Wait are stripped down to the innermost exception, so the status
            // and message describe the real cause. An AggregateException without an inner
            // exception ends as null and counts as completed.
            while (exception is AggregateException)
            {
                exception = exception.InnerException;
            }

            Id = id;
            Type = type;
            // TotalMilliseconds keeps fractions, e.g. 1.5 s gives 1500.0.
            DurationInMilliseconds = elapsed.TotalMilliseconds;
            Status = TcAnalyticsConstants.UserActionStatus.COMPLETED;

            if (exception != null)
            {
                if (exception is OperationCanceledException)
                {
                    Status = TcAnalyticsConstants.UserActionStatus.CANCELED;
                }
                else if (exception is TcApiException)
                {
                    Status = TcAnalyticsConstants.UserActionStatus.DENIED;
                }
                else
                {
                    Status = TcAnalyticsConstants.UserActionStatus.FAILED;
                }
            }

            Error = exception?.Message;
        }

        public string Id { get; }

        public string Type { get; }

        public string Error { get; }

        public string Status { get; }

        public double DurationInMilliseconds { get; }
    }
}
