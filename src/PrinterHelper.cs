/*
 * Prints text files and strings through System.Drawing.Printing and the Windows print spooler,
 * reporting success as a bool. PrintFile and PrintFileTemizle register a printer connection, make
 * it the default, then call textFilePrint once per copy. textFilePrint opens the file into the
 * reader field and lets PrintTextFileHandler pull lines from it page by page. Yazdir instead hands
 * the file to the shell print verb. The string-printing methods store their text in the static
 * prnData field before calling Print, and their page handlers draw whatever was stored there last.
 */
using System;
using System.Diagnostics;
using System.Web;
using System.Threading;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

namespace Norvelia
{
    public class PrinterHelper
    {
        /// <summary>
        /// Set anew by textFilePrint for each copy and read by PrintTextFileHandler for every page,
        /// so the handler only works after textFilePrint has run.
        /// </summary>
        private Font courier8Font;
        /// <summary>
        /// Holds the read position across pages: each PrintPage call continues from where the
        /// previous page stopped.
        /// </summary>
        private System.IO.StreamReader reader;

        [DllImport("winspool.drv", EntryPoint = "AddPrinterConnection")]
        public static extern bool AddPrinterConnection(string pName);
     
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SetDefaultPrinter(string Name);

        /// <summary>
        /// Returns false at once for empty names; otherwise true means no exception was thrown
        /// while connecting, setting the default and printing.
        /// </summary>
        public bool PrintFile(string fileName, string printerPath, int numCopies, string paperSize)
        {
            if (fileName == "" || printerPath == "")
            {
                return false;
            }
            else
            {
                Process process = new Process();
                try
                {
                    AddPrinterConnection(printerPath);
                    SetDefaultPrinter(printerPath);
                    
                    // Each copy is a separate print job, because textFilePrint reopens the file
                    // and builds a new PrintDocument.
                    for (int i = 0; i < numCopies; i++)
                    {
                        textFilePrint(fileName, paperSize);
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
                finally
                {
                    process.Close();
                }
            }
        }

        /// <summary>
        /// PrintDocument.Print runs the page loop synchronously, so the reader is only closed after
        /// every page has been drawn.
        /// </summary>
        private void textFilePrint(string fileName, string paperSize)
        {
            //Use StreamReader to read our text file contents
            reader = new System.IO.StreamReader(fileName);
            courier8Font = new Font("Courier New", 9, FontStyle.Regular);
            PrintDocument pd = new PrintDocument();
            if (paperSize == "A4")
            {
                pd.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            }
            else if (paperSize == "A5")
            {
                pd.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            }
            else
            {
                // PaperSize dimensions are in hundredths of an inch, so this page is 8.40 by 11.80
                // inches.
                pd.DefaultPageSettings.PaperSize = new PaperSize("PaperA4", 840, 1180);
                pd.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            }

            pd.PrintPage += new PrintPageEventHandler(PrintTextFileHandler);
            pd.Print();
            if (reader != null)
                reader.Close();
        }

        /// <summary>
        /// Replaces each listed accented letter with a plain ASCII letter and each asterisk with a
        /// space (char 32). For example, "Ş*ü" becomes "S u".
        /// </summary>
        private string PrintTextFileClear(string Buffer)
        {
            Buffer = Buffer.Replace("İ", "I");
            Buffer = Buffer.Replace("ş", "s");
            Buffer = Buffer.Replace("ı", "i");
            Buffer = Buffer.Replace("Ş", "S");
            Buffer = Buffer.Replace("Ü", "U");
            Buffer = Buffer.Replace("ü", "u");
            Buffer = Buffer.Replace("Ü", "U");
            Buffer = Buffer.Replace("ç", "c");
            Buffer = Buffer.Replace("Ğ", "G");
            Buffer = Buffer.Replace("ğ", "g");
            Buffer = Buffer.Replace("Ç", "C");
            Buffer = Buffer.Replace("Ö", "O");
            Buffer = Buffer.Replace("ö", "o");
            Buffer = Buffer.Replace("*", Convert.ToChar(32).ToString());            
            return Buffer;
        }

        /// <summary>
        /// Called once per page until HasMorePages is left false.
        /// </summary>
        private void PrintTextFileHandler(object sender, PrintPageEventArgs ppeArgs)
        {
            //Get the Graphics object
            Graphics g = ppeArgs.Graphics;
            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;
            float leftMargin = 0;
            float topMargin = 0;
            String line = null;

            // Calculate the number of lines per page.
            linesPerPage = ppeArgs.MarginBounds.Height / courier8Font.GetHeight(g);

            // Print each line of the file.
            while (count < linesPerPage && ((line = reader.ReadLine()) != null))
            {
                // Each line is placed one font height below the last, starting at 0. Margins are
                // zeroed in textFilePrint, so the top-left origin matches the page edge.
                yPos = topMargin + (count * courier8Font.GetHeight(g));
                g.DrawString(PrintTextFileClear(line), courier8Font, Brushes.Black,
                   leftMargin, yPos, new StringFormat());
                count++;
            }

            // If lines remain, ask for another page
            if (line != null)
            {
                ppeArgs.HasMorePages = true;
            }
            else
            {
                ppeArgs.HasMorePages = false;
            }
        }

        /// <summary>
        /// The file is read and copied before the empty-name check and outside the try. A missing
        /// file or an empty fileName therefore throws to the caller instead of returning false.
        /// </summary>
        public bool PrintFileTemizle(string fileName, string printerPath, int numCopies, string paperSize)
        {
            // Example: "report.log" gives a copy at "report.log.txt", with each asterisk turned
            // into a space.
            string FilePath = fileName + ".txt";
            string yazi = "";

            System.IO.TextWriter tw = new System.IO.StreamWriter(FilePath);
            System.IO.TextReader tr = new System.IO.StreamReader(fileName);

            while ((yazi = tr.ReadLine()) != null)
            {                    
                yazi = yazi.Replace("*", Convert.ToChar(32).ToString());
                tw.WriteLine(yazi);
            }              
           
            tr.Close();
            tr = null;
            tw.Close();
            tw = null;

            if (fileName == "" || printerPath == "")
            {
                return false;
            }
            else
            {
                Process process = new Process();
                try
                {
                    AddPrinterConnection(printerPath);
                    // The same connect, set-default and print sequence as PrintFile, with short
                    // pauses after each spooler call.
                    Thread.Sleep(100);
                    SetDefaultPrinter(printerPath);
                    Thread.Sleep(100);

                    for (int i = 0; i < numCopies; i++)
                    {
                        textFilePrint(fileName, paperSize);
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
                finally
                {
                    process.Close();
                }
            }
        }

        /// <summary>
        /// Prints through whatever application the shell associates with the file's type, not
        /// through PrintDocument.
        /// </summary>
        public bool Yazdir(string fileName, string printerPath, int numCopies)
        {
            if (fileName == "" || printerPath == "")
            {
                return false;
            }
            else
            {
                Process process = new Process();
                try
                {
                    AddPrinterConnection(printerPath);
                    Thread.Sleep(100);
                    SetDefaultPrinter(printerPath);                    
                    Thread.Sleep(300);

                    for (int i = 0; i < numCopies; i++)
                    {
                        // The same Process object is started once per copy with identical
                        // settings. UseShellExecute must be true for the "Print" verb to be
                        // honoured.
                        process.StartInfo.FileName = fileName;
                        process.StartInfo.Verb = "Print";
                        process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        process.StartInfo.UseShellExecute = true;
                        process.Start();                       
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
                finally
                {
                    process.Close();
                }
            }
        }

        /// <summary>
        /// Static, so it is shared by every instance and by both static page handlers. Each print
        /// method overwrites it just before calling Print.
        /// </summary>
        static string prnData = string.Empty;

        public bool SendStringToPrinter(string szString)
        {
            try
            {
                // A new PrintDocument targets the current default printer. An empty name throws
                // here and the catch turns that into false.
                PrintDocument prnDoc = new PrintDocument();
                string strDefaultPrinter = Convert.ToString(prnDoc.PrinterSettings.PrinterName);
                if (strDefaultPrinter == "")
                    throw new Exception("No default printer is set.Printing failed!");
                prnData = szString;
                prnDoc.PrintPage += new PrintPageEventHandler(prnDoc_PrintPage);
                prnDoc.Print();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true if the connect and set-default calls raise no exception.
        /// </summary>
        public bool varsayilanYaziciYap(string printerPath)
        {
            if (printerPath == "")
            {
                return false;
            }
            else
            {
                try
                {
                    AddPrinterConnection(printerPath);
                    SetDefaultPrinter(printerPath);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Prints to the printer named by yaziciAdi rather than the default. The whole file is
        /// joined with Environment.NewLine into prnData before Print, which is why the reader can
        /// be closed first.
        /// </summary>
        public bool YazdirCN9(string yaziciAdi, string dosyaAdi)
        {
            try
            {
                PrintDocument prnDoc = new PrintDocument();
                prnDoc.DocumentName = dosyaAdi;
                string strDefaultPrinter = yaziciAdi;
                if (strDefaultPrinter == "")
                    throw new Exception("No default printer is set.Printing failed!");
                prnDoc.PrinterSettings.PrinterName = strDefaultPrinter;
                System.IO.TextReader tr = new System.IO.StreamReader(dosyaAdi);
                prnData = string.Empty;
                string satir;
                while ((satir = tr.ReadLine()) != null)
                {                     
                    prnData += satir + Environment.NewLine;
                }               
                prnDoc.PrintPage += new PrintPageEventHandler(prnDoc_PrintPage);
                tr.Close();
                prnDoc.Print();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Draws the entire prnData string at the margin's top-left corner in one call.
        /// HasMorePages is never set, so output is a single page and any overflow is clipped.
        /// </summary>
        static void prnDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Font fntPrintFont = new Font("Courier New", 9);
            int leftMargin = e.MarginBounds.Left;
            int rightMargin = e.MarginBounds.Top;
            e.Graphics.DrawString(prnData, fntPrintFont, Brushes.Black, leftMargin, rightMargin);
        }
        
        /// <summary>
        /// Follows the same path as SendStringToPrinter, except that its handler draws with the
        /// barcode font.
        /// </summary>
        public bool SendStringToPrinterBarkod(string szString)
        {
            try
            {
                PrintDocument prnDoc = new PrintDocument();
                string strDefaultPrinter = Convert.ToString(prnDoc.PrinterSettings.PrinterName);
                if (strDefaultPrinter == "")
                    throw new Exception("No default printer is set.Printing failed!");
                prnData = szString;
                prnDoc.PrintPage += new PrintPageEventHandler(prnDoc_PrintPageBarkod);
                prnDoc.Print();
                return true;
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// The text is drawn in a barcode font at 12 points, so the printed glyphs are bars, not
        /// readable characters.
        /// </summary>
        private static void prnDoc_PrintPageBarkod(object sender, PrintPageEventArgs e)
        {
            Font fntPrintFont = new Font("3 of 9 Barcode", 12);
            int leftMargin = e.MarginBounds.Left;
            int rightMargin = e.MarginBounds.Top;
            e.Graphics.DrawString(prnData, fntPrintFont, Brushes.Black, leftMargin, rightMargin);
        }     
    }
}
