namespace com.quavanex.dsxdev.codegen.Infra.Interfaces
{
    /// <summary>
    /// Service recording the user actions of the UI components, for automated UI tests
    /// </summary>
    public interface VSDITestService
    {
        /// <summary>
        /// Mode of the test service
        /// </summary>
        VSDTestMode TestMode
        {
            // Tells a component whether to carry out a user action as it records it (RECORD) or
            // only record it and leave carrying it out to the replay call (REPLAY).
            get;
        }

        /// <summary>
        /// Records an event, to be replayed later by calling the method of the same name
        /// </summary>
        /// <param name="iEventName">name of the event</param>
        /// <param name="iArgs">arguments of the event</param>
        void RecordEvent(string iEventName, params object[] iArgs);
    }
}
