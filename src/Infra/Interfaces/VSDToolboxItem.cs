using System.Drawing;
using com.quavanex.dsxdev.codegen.Infra.Tools;

namespace com.quavanex.dsxdev.codegen.Infra.Interfaces
{
    /// <summary>
    /// Tool to be displayed in a toolbox
    /// </summary>
    public class VSDToolboxItem
    {
        /// <summary>
        /// Display name of the tool
        /// </summary>
        public string Name
        {
            // Shown as the button text; the tests show tools sorted A to Z within their category.
            get { return _name; }
        }

        /// <summary>
        /// Category the tool is grouped under
        /// </summary>
        public string Category
        {
            // Each category gets a header item, and its tools follow it.
            get { return _category; }
        }

        /// <summary>
        /// Description of the tool, shown as a tool tip
        /// </summary>
        public string Description
        {
            // Becomes the tool tip of the tool's button.
            get { return _description; }
        }

        /// <summary>
        /// Icon of the tool (may be null)
        /// </summary>
        public Image Icon
        {
            get { return _icon; }
        }

        /// <summary>
        /// Data identifying the tool, given when the tool is selected or dragged
        /// </summary>
        public VSDDataObject Data
        {
            // The tests show this object as the button's Tag and as the value raised by
            // ToolboxSelectionChanged; its string is the key SelectItem looks up.
            get { return _data; }
        }

        #region Non-public members

        private string _name;
        private string _category;
        private string _description;
        private Image _icon;
        private VSDDataObject _data;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of the tool
        /// </summary>
        /// <param name="iName">display name</param>
        /// <param name="iCategory">category</param>
        /// <param name="iDescription">description</param>
        /// <param name="iIcon">icon (may be null)</param>
        /// <param name="iData">data identifying the tool</param>
        public VSDToolboxItem(string iName, string iCategory, string iDescription, Image iIcon, VSDDataObject iData)
        {
            // Values are stored as given, with no null checks.
            _name = iName;
            _category = iCategory;
            _description = iDescription;
            _icon = iIcon;
            _data = iData;
        }

        #endregion
    }
}
