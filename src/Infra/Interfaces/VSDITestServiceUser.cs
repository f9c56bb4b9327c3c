namespace com.quavanex.dsxdev.codegen.Infra.Interfaces
{
    /// <summary>
    /// Component reporting its user actions to a test service
    /// </summary>
    public interface VSDITestServiceUser
    {
        /// <summary>
        /// Sets up a test service, for handling automated UI tests
        /// </summary>
        /// <param name="iTestService">test service</param>
        void SetTestService(VSDITestService iTestService);

        /// <summary>
        /// Clears the test service
        /// </summary>
        void RemoveTestService();
    }
}
