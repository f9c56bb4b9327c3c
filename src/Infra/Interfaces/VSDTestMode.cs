namespace com.quavanex.dsxdev.codegen.Infra.Interfaces
{
    /// <summary>
    /// Mode of a test service: recording the user actions, or replaying them
    /// </summary>
    public enum VSDTestMode
    {
        /// <summary>
        /// User actions are carried out and recorded.
        /// </summary>
        RECORD,
        /// <summary>
        /// Actions are recorded, and only the replay calls carry them out.
        /// </summary>
        REPLAY
    }
}
