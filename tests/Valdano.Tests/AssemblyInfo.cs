using Xunit;

// The libraries keep process-wide state (the cell logger, the message reporter, the analytics
// writer), so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
