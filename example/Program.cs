/*
 * Starts the editor on a single-threaded apartment thread, which WinForms drag and drop requires,
 * with visual styles enabled.
 */
using System;
using System.Windows.Forms;

namespace com.quavanex.dsxdev.codegen.EditorUIComponents.Example
{
    /// <summary>
    /// Starts the example editor
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new EditorForm());
        }
    }
}
