// Stand-in for the SmartDLL receipt printer plug-in (not the plug-in itself): it "prints" by appending
// the text to Printer.txt beside Ticket.pdf, in Application.dataPath.
using System.IO;
using UnityEngine;

namespace SmartDLL
{
    public class SmartPrinter
    {
        /// <summary>Returns whether the text was printed. The logo is not printed.</summary>
        public bool PrintDocument(string text, string logoPath)
        {
            try
            {
                File.AppendAllText(Path.Combine(Application.dataPath, "Printer.txt"), text + "\n");
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
