namespace com.quavanex.dsxdev.codegen.Infra.Tools
{
    /// <summary>
    /// Data identifying a toolbox tool, carried when the tool is selected or dragged
    /// </summary>
    public class VSDDataObject
    {
        /// <summary>
        /// The data itself
        /// </summary>
        public string Data
        {
            get { return _data; }
        }

        #region Non-public members

        private string _data;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of the data object
        /// </summary>
        /// <param name="iData">the data</param>
        public VSDDataObject(string iData)
        {
            // Recorded with a pick and looked up again on replay, so it should identify one tool;
            // the example uses the tool's name.
            _data = iData;
        }

        #endregion
    }
}
