namespace Valdano.DradaRio.Cell.TechnologyBase
{
    /// <summary>
    /// This writes a message together with its TeMessageId.
    /// </summary>
    public interface TiMessageWriter
    {
        /// <summary>
        /// allowDuplicates defaults to true. Passing false lets the writer suppress a message it
        /// has already written.
        /// </summary>
        void WriteMessage(string message, TeMessageId messageId, bool allowDuplicates = true);

        /// <summary>
        /// This switches automatic flushing of written messages on or off.
        /// </summary>
        void SetAutoFlush(bool flush);

        /// <summary>
        /// Sets the current processing step.
        /// </summary>
        /// <param name="step">The processing step to set.</param>
        void SetCurrentStep(string step);
    }
}
