/*
 * Runs each of WinPrint's four print jobs once with fixed sample values: a cancel ticket, a claim
 * ticket, a sale report and a game ticket with three items. It then writes one confirmation line
 * to the console. The cancel and claim times are set relative to a single draw time.
 */
using System;
using System.Collections.Generic;
using WinPrinting;

namespace Example
{
    public class Program
    {
        public static void Main(string[] args)
        {
            WinPrint winPrint = new WinPrint();
            DateTime drawTime = new DateTime(2026, 12, 11, 10, 30, 0);

            winPrint.PrintCancel("LUCKY", "T-01", "Morning", 77, 5, drawTime, 100, drawTime.AddMinutes(-5), "");
            winPrint.PrintClaim("LUCKY", "T-01", "Morning", 78, 5, drawTime, 100, 250, drawTime.AddMinutes(20), "");
            winPrint.PrintSaleReport("LUCKY", "R001", "Corner Shop", new DateTime(2026, 12, 1), new DateTime(2026, 12, 10), 1500, 900, 250, 75, 10, 525, drawTime, "");

            List<PrintItems> details = new List<PrintItems>
            {
                new PrintItems { Item = "A1", Point = "10" },
                new PrintItems { Item = "B2", Point = "20" },
                new PrintItems { Item = "C3", Point = "30" }
            };
            // The tests make this same call and expect items two to a row, the ticket ID printed
            // under a barcode image, and a duplicate-copy mark.
            winPrint.PrintTicket("LUCKY", "T-01", 5, "Morning", drawTime, drawTime.AddMinutes(-10), 60, details, "TK0005000079", "", true);
            Console.WriteLine("Printed a cancel ticket, a claim ticket, a sale report and a game ticket.");
        }
    }
}
