using System;
using System.Windows.Forms;

namespace eTdsDNF1920
{
    public static partial class CommonModule
    {
        private static void wb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                wb.Document.GetElementById("DOWLOADFILE").Focus();
                wb.Document.GetElementById("DOWLOADFILE").InvokeMember("click");
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to download CSI file.", "DNF");
            }
        }
    }
}
