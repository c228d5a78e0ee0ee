/*
 * Prints each WinPrint job to the default printer and reads the resulting PDF back as text for its
 * assertions. Print records which files the PDF folder already holds, runs the job, polls for a
 * new file and extracts its text with pdftotext. It keeps that file in _lastPdf, so ImageCount,
 * which lists the file's images with pdfimages, must come after a Print call in the same test. The
 * culture is set to invariant before every job so that the expected number and date strings do not
 * depend on the machine.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using WinPrinting;
using Xunit;

namespace WinPrinting.Tests
{
    // Each job prints to the default printer, the cups-pdf queue of stubs/pdf-printer.sh, whose PDFs land in ~/PDF.
    // The tests share that folder, so they stay in one class and run one at a time.
    public class WinPrintTests
    {
        /// <summary>
        /// Built from the user profile at run time, so it follows whichever account runs the tests.
        /// </summary>
        private static readonly string _pdfFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
        /// <summary>
        /// The expected times come from this value: five minutes earlier shows as 10:25 AM for the
        /// cancel, and twenty minutes later shows as 10:50 AM for the claim.
        /// </summary>
        private static readonly DateTime _drawTime = new DateTime(2026, 12, 11, 10, 30, 0);

        private WinPrint _winPrint = new WinPrint();
        /// <summary>
        /// Set by Print to the PDF it found and read by ImageCount; it stays null until the first
        /// successful Print.
        /// </summary>
        private string _lastPdf;

        [Fact]
        public void PrintCancel_PrintsCancelTicket()
        {
            string text = Print(() => _winPrint.PrintCancel("LUCKY", "T-01", "Morning", 77, 5, _drawTime, 100, _drawTime.AddMinutes(-5), ""));

            Assert.Contains("CANCEL TICKET", text);
            Assert.Contains("GAME NAME : Morning", text);
            Assert.Contains("PLAYER NAME : T-01", text);
            Assert.Contains("TICKET ID : 77", text);
            Assert.Contains("DRAW TIME : 11-12-26 10:30:00 AM", text);
            Assert.Contains("Total Point : 100", text);
            Assert.Contains("Cancel Time : 11-12-26 10:25 AM", text);
        }

        [Fact]
        public void PrintClaim_PrintsClaimTicket()
        {
            string text = Print(() => _winPrint.PrintClaim("LUCKY", "T-01", "Morning", 78, 5, _drawTime, 100, 250, _drawTime.AddMinutes(20), ""));

            Assert.Contains("CLAIM TICKET", text);
            Assert.Contains("TICKET ID : 78", text);
            Assert.Contains("PLAY POINTS : 100", text);
            Assert.Contains("CLAIM POINTS : 250", text);
            Assert.Contains("CLAIM TIME : 11-12-26 10:50 AM", text);
        }

        [Fact]
        public void PrintSaleReport_PrintsTotals()
        {
            // The two trailing arguments, true and 340, are expected to add the commission line
            // and a Balance of 340.
            string text = Print(() => _winPrint.PrintSaleReport("LUCKY", "R001", "Corner Shop", new DateTime(2026, 12, 1), new DateTime(2026, 12, 10), 1500, 900, 250, 75, 10, 525, _drawTime, "", true, 340));

            Assert.Contains("RETAILER SALE REPORT", text);
            Assert.Contains("Retailer Name : R001", text);
            Assert.Contains("From Date : 01/12/2026", text);
            Assert.Contains("To Date : 10/12/2026", text);
            Assert.Contains("Sale Point : 1500", text);
            Assert.Contains("Win Point : 900", text);
            Assert.Contains("Claim Point : 250", text);
            Assert.Contains("Commi Point : 75", text);
            Assert.Contains("NTP Point : 525", text);
            Assert.Contains("Bonus Point : 10", text);
            Assert.Contains("Balance : 340", text);
            Assert.Contains("Report As On : 11/12/2026 10:30:00 AM", text);

            // The same report without the trailing arguments must drop the commission line but
            // still print the NTP line.
            text = Print(() => _winPrint.PrintSaleReport("LUCKY", "R001", "Corner Shop", new DateTime(2026, 12, 1), new DateTime(2026, 12, 10), 1500, 900, 250, 75, 10, 525, _drawTime, "", false));

            Assert.DoesNotContain("Commi Point", text);
            Assert.Contains("NTP Point : 525", text);
        }

        [Fact]
        public void PrintTicket_PrintsItemsTwoARowBarcodeAndDuplicateMark()
        {
            string text = Print(() => _winPrint.PrintTicket("LUCKY", "T-01", 5, "Morning", _drawTime, _drawTime.AddMinutes(-10), 60, Items(), "TK0005000079", "", true));

            Assert.Contains("Terminal : T-01", text);
            Assert.Contains("Ticket ID : TK0005000079", text);
            Assert.Contains("Total Point : 60", text);
            // Two item and point pairs share each line, so C3 30 stands alone on the second line;
            // the \s+ parts allow for the spacing that pdftotext -layout produces.
            Assert.Matches(@"A1\s+10\s+B2\s+20\s*\n\s*C3\s+30\s*\n", text);
            Assert.Matches(@"\n\s*TK0005000079\s*\n", text);
            Assert.Contains("**DUPLICATE COPY**", text);
            // The barcode is expected to be the only image in the PDF.
            Assert.Equal(1, ImageCount());
        }

        [Fact]
        public void PrintTicket_OneItemARowWithoutBarcodeOrDuplicateMark()
        {
            // This call differs from the one above in its ticket ID text, equal sale and draw
            // times, and false for both trailing flags. Together these are expected to give one
            // item a row, a not-for-sale notice, no duplicate mark and no image.
            string text = Print(() => _winPrint.PrintTicket("LUCKY", "T-01", 5, "Morning", _drawTime, _drawTime, 60, Items(), "", "", false, false));

            Assert.Matches(@"A1\s+10\s*\n\s*B2\s+20\s*\n\s*C3\s+30\s*\n", text);
            Assert.Contains("**Ticket not for sale**", text);
            Assert.DoesNotContain("DUPLICATE", text);
            Assert.Equal(0, ImageCount());
        }

        [Fact]
        public void Logo_PrintsItsImage()
        {
            // The logo is written to the temp folder on every run, and each run overwrites the
            // previous file.
            string logo = Path.Combine(Path.GetTempPath(), "winprint-logo.png");
            using (Bitmap bitmap = new Bitmap(64, 32))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.FillEllipse(Brushes.Red, 0, 0, 64, 32);
                bitmap.Save(logo);
            }

            string text = Print(() => _winPrint.PrintClaim("LUCKY", "T-01", "Morning", 78, 5, _drawTime, 100, 250, _drawTime, logo));

            Assert.Contains("LUCKY", text);
            Assert.Equal(1, ImageCount());
        }

        /// <summary>
        /// A new list is built on each call, so no test sees another test's items.
        /// </summary>
        private static List<PrintItems> Items()
        {
            return new List<PrintItems>
            {
                new PrintItems { Item = "A1", Point = "10" },
                new PrintItems { Item = "B2", Point = "20" },
                new PrintItems { Item = "C3", Point = "30" }
            };
        }

        private string Print(Action job)
        {
            // Set on the calling thread before the job, so formatting on this thread uses
            // invariant AM/PM and separators.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Directory.CreateDirectory(_pdfFolder);
            // The new PDF is found as the difference between the folder's files now and after the
            // job.
            string[] before = Directory.GetFiles(_pdfFolder);
            job();

            Stopwatch watch = Stopwatch.StartNew();
            // The printer queue writes the file in its own time, so this loop polls every half
            // second for up to 60 seconds.
            while (watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                _lastPdf = Directory.GetFiles(_pdfFolder).Except(before).FirstOrDefault();
                string text;
                // A failing pdftotext run, for example on a file that is still being written, only
                // leads to another poll. The "-" argument sends the text to standard output.
                if (_lastPdf != null && Run("pdftotext", "-layout \"" + _lastPdf + "\" -", out text))
                {
                    return text;
                }

                Thread.Sleep(500);
            }

            // Reached when no new file appears, or none can be read, within the time limit.
            throw new TimeoutException("No new PDF in " + _pdfFolder);
        }

        private int ImageCount()
        {
            string list;
            Assert.True(Run("pdfimages", "-list \"" + _lastPdf + "\"", out list));
            // Counts the listing rows that contain " image ", the type shown for plain images.
            return list.Split('\n').Count(line => line.Contains(" image "));
        }

        private static bool Run(string command, string arguments, out string output)
        {
            ProcessStartInfo info = new ProcessStartInfo(command, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process process = Process.Start(info))
            {
                output = process.StandardOutput.ReadToEnd();
                // Standard error is read and discarded; only the exit code reports failure.
                process.StandardError.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode == 0;
            }
        }
    }
}
