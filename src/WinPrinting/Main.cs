/*
 * Prints receipts on a narrow roll using System.Drawing printing: a cancel slip, a claim slip, a
 * retailer sale summary, and a game ticket with an item/point table and a Code 128 barcode. Each
 * public Print method copies its arguments into instance fields, sets _SelectedReport to pick the
 * layout, and then runs a PrintDocument whose PrintPage event goes to printHandler. printHandler
 * reads only those fields. It draws a shared header (an optional logo, a fixed caption and the
 * brand name), then the block for the chosen layout, moving a running y position down after each
 * line. The handler never sets HasMorePages, so each job is one page, and any field the current
 * call does not set keeps the value an earlier call left.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using Zen.Barcode;

namespace WinPrinting
{
    /// <summary>
    /// One instance holds the data for one job at a time, and printHandler reads the fields while
    /// Print runs. Two print calls running at once on the same instance would overwrite each
    /// other's fields, so use one instance per thread or make the calls one after another.
    /// </summary>
    public class WinPrint
    {
        /// <summary>
        /// Fonts are created once per instance and reused by every job. Text width is often
        /// measured with one font and drawn with another, so centring depends on both fonts.
        /// </summary>
        private Font _printFontHeader = new Font("Arial", 11, FontStyle.Bold);
        private Font _printFontHeaderbrand = new Font("Arial", 15, FontStyle.Bold);

        private Font _printFontReportName = new Font("Arial", 10, FontStyle.Regular);
        private Font _printFontReportDatas = new Font("Arial", 8, FontStyle.Regular);
        private Font _printFontDetailsData = new Font("Arial", 9, FontStyle.Bold);
        private Font _printFontReportDatasBold = new Font("Arial", 9, FontStyle.Bold);
        private Font _printFontSmall = new Font("Arial", 7, FontStyle.Bold);
        private Font _printFontBarcode = new Font("Arial", 9, FontStyle.Regular);
        private Font _printFontHeaderbrandtwo = new Font("Arial", 11, FontStyle.Regular);

        /// <summary>
        /// Layout numbers share one unit: intMargin is both the page margin and the starting x and
        /// y of the drawing, and intDocumentSize is the width within which headings, the logo and
        /// the barcode are centred.
        /// </summary>
        private int intMargin = 10;
        private int intDocumentSize = 200;
        private int intOffset_Small = 18;
        /// <summary>
        /// The normal step between text lines in every layout. intOffset_Small is used after the
        /// ticket table heading and between single-column ticket rows.
        /// </summary>
        private int intOffset_Smallultra = 13;
        private int intOffset_Medium = 25;
        private int intOffset_Mediumbrand = 27;
        private int intOffset_Large = 40;
        private int intBarcodeHeight = 40;

        /// <summary>
        /// Job data written by the public Print methods and read by printHandler. Each method sets
        /// only the fields its own layout needs.
        /// </summary>
        private string _printBrandName;
        private string _retailerCode;
        private string _terminalName;
        private string _drawName;
        /// <summary>
        /// Set only by PrintCancel and PrintClaim. The ticket layout prints _barcode on its Ticket
        /// ID line instead.
        /// </summary>
        private int _ticketID;
        private int _gameID;
        private DateTime _drawTime;
        private decimal _playPoint;
        private DateTime _cancelTime;
        private decimal _claimPoint;
        private DateTime _claimTime;
        private DateTime _reportDateFrom;
        private DateTime _reportDateTo;

        private DateTime _reportTime;

        /// <summary>
        /// _totalSalePoint also holds the ticket total set by PrintTicket.
        /// </summary>
        private decimal _totalSalePoint;
        private decimal _totalWinPoint;
        private decimal _totalCommiPoint;
        private decimal _totalBonusPoint;
        private decimal _totalNTP;

        private DateTime _ticketTime;
        private string _barcode;
        private string _logo;
        /// <summary>
        /// These keep their values between jobs unless a later call sets them. _DuplicatePrint and
        /// _DoubleRow are set only by PrintTicket, and _PrintOptrCommi and _RetailerBalance only by
        /// PrintSaleReport.
        /// </summary>
        private bool _DuplicatePrint = false;
        private bool _PrintOptrCommi = false;
        private decimal _RetailerBalance = 0;
        private bool _DoubleRow = true;
        /// <summary>
        /// Must be non-null when a ticket prints, because printHandler reads its Count. The list is
        /// kept by reference, not copied.
        /// </summary>
        private List<PrintItems> _details;

        /// <summary>
        /// Chooses which block printHandler's switch draws below the shared header.
        /// </summary>
        private enum ReportType
        {
            CancelPrint,
            ClaimPrint,
            ReportPrint,
            TicketPrint
        }

        private ReportType _SelectedReport;

        /// <summary>
        /// Stores a cancel slip's data and prints it to the default printer. The PrintPage handler
        /// runs during pd.Print(), so the fields must stay unchanged until this method returns.
        /// </summary>
        public void PrintCancel(string printBrandName, string terminalName, string drawName, int ticketID, int gameID, DateTime drawtime, decimal playPoint, DateTime cancelTime, string logo)
        {
            _printBrandName = printBrandName;
            _terminalName = terminalName;
            _drawName = drawName;
            _ticketID = ticketID;
            _gameID = gameID;
            _drawTime = drawtime;
            _playPoint = playPoint;
            _cancelTime = cancelTime;
            _logo = logo;
            // Must be set before Print is called, because printHandler switches on it to choose
            // the cancel block.
            _SelectedReport = ReportType.CancelPrint;

            // Margins are in hundredths of an inch. The handler places text from intMargin and
            // does not read e.MarginBounds, so changing these margins alone does not move the
            // text. The using block disposes the document, and the subscription to printHandler
            // goes with it.
            using (PrintDocument pd = new PrintDocument())
            {
                pd.DefaultPageSettings.Margins.Left = intMargin;
                pd.DefaultPageSettings.Margins.Right = intMargin;
                pd.DefaultPageSettings.Margins.Top = intMargin;
                pd.DefaultPageSettings.Margins.Bottom = intMargin;
                pd.PrintPage += printHandler;
                pd.Print();
            }
        }


        /// <summary>
        /// Same flow as PrintCancel, but it also stores the claimed points and the claim time for
        /// the claim block.
        /// </summary>
        public void PrintClaim(string printBrandName, string terminalName, string drawName, int ticketID, int gameID, DateTime drawtime, decimal playPoint, decimal claimPoint, DateTime ClaimTime, string logo)
        {
            _printBrandName = printBrandName;
            _terminalName = terminalName;
            _drawName = drawName;
            _ticketID = ticketID;
            _gameID = gameID;
            _drawTime = drawtime;
            _playPoint = playPoint;
            _claimPoint = claimPoint;
            _claimTime = ClaimTime;
            _logo = logo;
            _SelectedReport = ReportType.ClaimPrint;

            using (PrintDocument pd = new PrintDocument())
            {
                pd.DefaultPageSettings.Margins.Left = intMargin;
                pd.DefaultPageSettings.Margins.Right = intMargin;
                pd.DefaultPageSettings.Margins.Top = intMargin;
                pd.DefaultPageSettings.Margins.Bottom = intMargin;
                pd.PrintPage += printHandler;
                pd.Print();
            }
        }

        /// <summary>
        /// Prints the retailer summary. The layout prints retailerCode under the label "Retailer
        /// Name", while retailerName goes into _terminalName, which this layout does not draw.
        /// PrintOptrCommi defaults to true, so the commission line prints unless the caller passes
        /// false.
        /// </summary>
        public void PrintSaleReport(string printBrandName, string retailerCode, string retailerName, DateTime reportDateFrom, DateTime reportDateTo, decimal totalSalePoint, decimal totalWinPoint, decimal totalClaimPoint, decimal totalCommiPoint, decimal totalBonusPoint, decimal totalNTP, DateTime reportTime, string logo, bool PrintOptrCommi = true, decimal RetailerBalance = 0)
        {
            _printBrandName = printBrandName;
            _retailerCode = retailerCode;
            _terminalName = retailerName;
            _reportDateFrom = reportDateFrom;
            _reportDateTo = reportDateTo;
            _totalSalePoint = totalSalePoint;
            _totalWinPoint = totalWinPoint;
            // The total claimed points share _claimPoint with the claim slip. A later PrintClaim
            // overwrites this value.
            _claimPoint = totalClaimPoint;
            _totalCommiPoint = totalCommiPoint;
            _totalBonusPoint = totalBonusPoint;
            _totalNTP = totalNTP;
            _reportTime = reportTime;
            _logo = logo;
            this._SelectedReport = ReportType.ReportPrint;
            this._PrintOptrCommi = PrintOptrCommi;
            this._RetailerBalance = RetailerBalance;

            using (PrintDocument pd = new PrintDocument())
            {
                pd.DefaultPageSettings.Margins.Left = intMargin;
                pd.DefaultPageSettings.Margins.Right = intMargin;
                pd.DefaultPageSettings.Margins.Top = intMargin;
                pd.DefaultPageSettings.Margins.Bottom = intMargin;
                pd.PrintPage += printHandler;
                pd.Print();
            }
        }

        /// <summary>
        /// Prints a game ticket. agent appears on the Terminal line, totalPoint on the Total Point
        /// line, and barcode on both the Ticket ID line and the barcode itself. Details must not be
        /// null. DoubleRow chooses a two-pair or a one-pair table layout.
        /// </summary>
        public void PrintTicket(string printBrandName, string agent, int gameID, string drawName, DateTime drawTime, DateTime TicketTime, decimal totalPoint, List<PrintItems> Details, string barcode, string logo, bool Duplicate, bool DoubleRow = true)
        {
            this._printBrandName = printBrandName;
            this._terminalName = agent;
            this._gameID = gameID;
            this._drawName = drawName;
            this._drawTime = drawTime;
            this._ticketTime = TicketTime;
            this._totalSalePoint = totalPoint;
            this._details = Details;
            this._barcode = barcode;
            this._logo = logo;
            this._DuplicatePrint = Duplicate;
            this._SelectedReport = ReportType.TicketPrint;
            this._DoubleRow = DoubleRow;

            using (PrintDocument pd = new PrintDocument())
            {
                pd.DefaultPageSettings.Margins.Left = intMargin;
                pd.DefaultPageSettings.Margins.Right = intMargin;
                pd.DefaultPageSettings.Margins.Top = intMargin;
                pd.DefaultPageSettings.Margins.Bottom = intMargin;
                pd.PrintPage += printHandler;
                pd.Print();
            }
        }

        /// <summary>
        /// Draws one page from the stored fields. y starts at intMargin and grows by fixed steps.
        /// Nothing checks whether y passes the page bottom, so a long ticket table runs off the
        /// single page.
        /// </summary>
        private void printHandler(object sender, PrintPageEventArgs e)
        {
            // xoffset stays at the margin, and all left-aligned lines start there.
            int xoffset = intMargin, yoffset = intMargin;
            SizeF headerSize, brandSize;
            // A null or empty _logo skips the image. Otherwise Image.FromFile loads the path and
            // throws if the file is missing or cannot be read.
            if (!String.IsNullOrEmpty(_logo))
            {
                Image logoimage = Image.FromFile(_logo);
                // The logo is drawn at its own width and height, centred in intDocumentSize. For
                // example, a 120-wide logo lands at x = (200 − 120) / 2 = 40.
                e.Graphics.DrawImage(logoimage, (intDocumentSize - logoimage.Width) / 2, yoffset, logoimage.Width, logoimage.Height);
                // The header moves down a fixed 80 whatever the logo's height, so y goes from 10
                // to 90. A logo taller than 80 overlaps the caption.
                yoffset = yoffset + intOffset_Large + intOffset_Large;
            }

            // The caption is measured with _printFontSmall but drawn with _printFontReportDatas.
            // Its x is half of what remains of 200 after the measured width.
            headerSize = e.Graphics.MeasureString("For Amusement Only", this._printFontSmall);
            e.Graphics.DrawString("For Amusement Only", this._printFontReportDatas, Brushes.Black, (intDocumentSize - headerSize.Width) / 2, yoffset);
            yoffset += intOffset_Smallultra;

            // The brand is measured and drawn in the same font, so it is truly centred. For
            // example, a width of 140 gives x = 30. With a logo, the brand sits at y = 103 and the
            // layout block starts at 130; without one, at 23 and 50.
            brandSize = e.Graphics.MeasureString(_printBrandName, _printFontHeaderbrand);
            e.Graphics.DrawString(_printBrandName, _printFontHeaderbrand, Brushes.Black, (intDocumentSize - brandSize.Width) / 2, yoffset);
            yoffset += intOffset_Mediumbrand;

            // Only one block runs per page. If a new ReportType value were added without a case
            // here, only the shared header would print.
            switch (this._SelectedReport)
            {
                case ReportType.CancelPrint:
                    headerSize = e.Graphics.MeasureString("CANCEL TICKET", this._printFontReportName);
                    e.Graphics.DrawString("CANCEL TICKET", this._printFontReportDatas, Brushes.Black, (intDocumentSize - headerSize.Width) / 2, yoffset);
                    yoffset += intOffset_Smallultra;

                    e.Graphics.DrawString("GAME NAME : " + this._drawName, this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;

                    e.Graphics.DrawString("PLAYER NAME : " + this._terminalName, this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;

                    e.Graphics.DrawString("GAME ID : " + this._gameID.ToString(), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;

                    e.Graphics.DrawString("TICKET ID : " + this._ticketID.ToString(), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;

                    // "hh" with "tt" gives 12-hour time. The time separator and the AM/PM text
                    // come from the current culture.
                    e.Graphics.DrawString("DRAW TIME : " + this._drawTime.ToString("dd-MM-yy hh:mm:ss tt"), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;
                    e.Graphics.DrawString("Total Point : " + this._playPoint.ToString(), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;

                    e.Graphics.DrawString("Cancel Time : " + this._cancelTime.ToString("dd-MM-yy hh:mm tt"), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    break;

                // Same layout as the cancel block, with separate play and claim point lines and a
                // claim time in place of the cancel time.
                case ReportType.ClaimPrint:
                    headerSize = e.Graphics.MeasureString("CLAIM TICKET", this._printFontReportName);
                    e.Graphics.DrawString("CLAIM TICKET", this._printFontReportDatas, Brushes.Black, (intDocumentSize - headerSize.Width) / 2, yoffset);
                    yoffset += intOffset_Smallultra;

                    e.Graphics.DrawString("GAME NAME : " + this._drawName, this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;

                    e.Graphics.DrawString("PLAYER NAME : " + this._terminalName, this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;

                    e.Graphics.DrawString("GAME ID : " + this._gameID.ToString(), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;

                    e.Graphics.DrawString("TICKET ID : " + this._ticketID.ToString(), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;

                    e.Graphics.DrawString("DRAW TIME : " + this._drawTime.ToString("dd-MM-yy hh:mm:ss tt"), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;

                    e.Graphics.DrawString("PLAY POINTS : " + this._playPoint.ToString(), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;

                    e.Graphics.DrawString("CLAIM POINTS : " + this._claimPoint.ToString(), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;

                    e.Graphics.DrawString("CLAIM TIME : " + this._claimTime.ToString("dd-MM-yy hh:mm tt"), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    break;

                // This heading is centred in a width of 230 rather than intDocumentSize, so it
                // sits 15 units further right than the other headings would.
                case ReportType.ReportPrint:
                    headerSize = e.Graphics.MeasureString("RETAILER SALE REPORT", this._printFontReportName);
                    e.Graphics.DrawString("RETAILER SALE REPORT", this._printFontReportDatas, Brushes.Black, (230 - headerSize.Width) / 2, yoffset);
                    yoffset += intOffset_Smallultra;

                    e.Graphics.DrawString("Retailer Name : " + this._retailerCode, this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;
                    // InvariantCulture keeps "/" as the date separator. In the current culture,
                    // "/" would be replaced by that culture's separator.
                    e.Graphics.DrawString("From Date : " + this._reportDateFrom.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;
                    e.Graphics.DrawString("To Date : " + this._reportDateTo.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;
                    e.Graphics.DrawString("Sale Point : " + this._totalSalePoint.ToString(), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;

                    e.Graphics.DrawString("Win Point : " + this._totalWinPoint.ToString(), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;

                    e.Graphics.DrawString("Claim Point : " + this._claimPoint.ToString(), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;
                    // The commission line and its 13-unit step are skipped when _PrintOptrCommi is
                    // false, so every line below moves up by one step.
                    if (this._PrintOptrCommi)
                    {
                        e.Graphics.DrawString("Commi Point : " + this._totalCommiPoint.ToString(), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                        yoffset += intOffset_Smallultra;
                    }
                    e.Graphics.DrawString("Bonus Point : " + this._totalBonusPoint.ToString(), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;
                    e.Graphics.DrawString("NTP Point : " + this._totalNTP.ToString(), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;
                    e.Graphics.DrawString("Balance : " + this._RetailerBalance.ToString(), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;
                    e.Graphics.DrawString("Report As On : " + this._reportTime.ToString("dd/MM/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    break;

                // The ticket block has no heading: seven detail lines, a table, an optional
                // barcode, and footer text.
                case ReportType.TicketPrint:
                    e.Graphics.DrawString("Game Name : " + this._drawName, this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += this.intOffset_Smallultra;
                    e.Graphics.DrawString("Terminal : " + this._terminalName, this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += this.intOffset_Smallultra;
                    e.Graphics.DrawString("Game ID : " + this._gameID.ToString(), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += this.intOffset_Smallultra;
                    e.Graphics.DrawString("Ticket ID : " + this._barcode, this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += intOffset_Smallultra;
                    e.Graphics.DrawString("Draw Time : " + this._drawTime.ToString("dd-MM-yyyy hh:mm tt"), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += this.intOffset_Smallultra;
                    e.Graphics.DrawString("Ticket Time : " + this._ticketTime.ToString("dd-MM-yyyy hh:mm:ss tt"), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += this.intOffset_Smallultra;
                    e.Graphics.DrawString("Total Point : " + this._totalSalePoint.ToString(), this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                    yoffset += this.intOffset_Smallultra;
                    // Column spacing for the table. In double-row mode the columns sit at x = 10,
                    // 60, 110 and 160. In single-row mode the point column is at 110.
                    int PointxDistance = 50;

                    // The heading row matches the data layout chosen below, with two Item/point
                    // pairs or one.
                    if (this._DoubleRow)
                    {
                        e.Graphics.DrawString("Item", this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                        e.Graphics.DrawString("point", this._printFontReportDatas, Brushes.Black, xoffset + PointxDistance, yoffset);

                        e.Graphics.DrawString("Item", this._printFontReportDatas, Brushes.Black, xoffset + PointxDistance * 2, yoffset);
                        e.Graphics.DrawString("point", this._printFontReportDatas, Brushes.Black, xoffset + PointxDistance * 3, yoffset);
                    }
                    else
                    {
                        e.Graphics.DrawString("Item", this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                        e.Graphics.DrawString("point", this._printFontReportDatas, Brushes.Black, xoffset + PointxDistance + PointxDistance, yoffset);
                    }

                    // After the heading row y moves 18, a little more than the 13-unit rows that
                    // follow.
                    yoffset += this.intOffset_Small;

                    int TotalItems = _details.Count;

                    if (this._DoubleRow)
                    {
                        // Each pass prints items i and i+1 on one line. For example, 5 items give
                        // passes at i = 0, 2 and 4, which make 3 rows and use 39 units of height.
                        for (int i = 0; i < TotalItems; i = i + 2)
                        {
                            e.Graphics.DrawString(this._details[i].Item, this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                            e.Graphics.DrawString(this._details[i].Point, this._printFontReportDatas, Brushes.Black, xoffset + PointxDistance, yoffset);

                            // Skips the right-hand pair when i is the last index. With an odd
                            // count such as 5, the pass at i = 4 prints only the left pair, and
                            // nothing reads past the end.
                            if (i < TotalItems - 1)
                            {
                                e.Graphics.DrawString(this._details[i + 1].Item, this._printFontReportDatas, Brushes.Black, xoffset + PointxDistance * 2, yoffset);
                                e.Graphics.DrawString(this._details[i + 1].Point, this._printFontReportDatas, Brushes.Black, xoffset + PointxDistance * 2 + PointxDistance, yoffset);
                            }

                            yoffset += this.intOffset_Smallultra;
                        }
                    }
                    else
                    {
                        // One item per line, with rows 18 apart, so 5 items take 90 units of
                        // height.
                        for (int i = 0; i < TotalItems; i++)
                        {
                            e.Graphics.DrawString(this._details[i].Item, this._printFontReportDatas, Brushes.Black, xoffset, yoffset);
                            e.Graphics.DrawString(this._details[i].Point, this._printFontReportDatas, Brushes.Black, xoffset + PointxDistance + PointxDistance, yoffset);
                            yoffset += this.intOffset_Small;
                        }
                    }

                    // This gap always follows the table, even when it has no rows.
                    yoffset += intOffset_Smallultra;
                    // With no barcode text, the barcode and its caption are skipped, and the
                    // footer follows the table directly.
                    if (!string.IsNullOrEmpty(this._barcode))
                    {

                        BarcodeDraw barcode = BarcodeDrawFactory.GetSymbology(BarcodeSymbology.Code128);
                        // The Code 128 image is drawn with the bars limited to intBarcodeHeight.
                        Image img = barcode.Draw(this._barcode, this.intBarcodeHeight);
                        // The bars are stretched to 1.2 times their width and centred. For
                        // example, a 150-wide image is drawn 180 wide at x = (200 − 180) / 2 = 10.
                        // A very long code can come out wider than 200 and get a negative x.
                        e.Graphics.DrawImage(img, (intDocumentSize - img.Width * 1.2f) / 2, yoffset, img.Width * 1.2f, img.Height);
                        // y moves by the bar height plus 18. The caption under the barcode repeats
                        // the same text in _printFontBarcode, centred.
                        yoffset += this.intBarcodeHeight;
                        yoffset += this.intOffset_Small;
                        SizeF barcodeTextSize = e.Graphics.MeasureString(this._barcode, this._printFontBarcode);
                        e.Graphics.DrawString(this._barcode, this._printFontBarcode, Brushes.Black, (intDocumentSize - barcodeTextSize.Width) / 2, yoffset);
                        yoffset += this.intOffset_Smallultra;
                    }

                    // The footer is always printed, measured in _printFontSmall and drawn in
                    // _printFontReportDatas like the top caption.
                    headerSize = e.Graphics.MeasureString("**Ticket not for sale**", this._printFontSmall);
                    e.Graphics.DrawString("**Ticket not for sale**", this._printFontReportDatas, Brushes.Black, (intDocumentSize - headerSize.Width) / 2, yoffset);
                    yoffset += intOffset_Smallultra;
                    // The duplicate mark is added as the last line only when PrintTicket was
                    // called with Duplicate set to true.
                    if (this._DuplicatePrint)
                    {
                        headerSize = e.Graphics.MeasureString("**DUPLICATE COPY**", this._printFontSmall);
                        e.Graphics.DrawString("**DUPLICATE COPY**", this._printFontReportDatas, Brushes.Black, (intDocumentSize - headerSize.Width) / 2, yoffset);
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// One table cell pair on a ticket. printHandler draws Item and Point as given, with no
    /// formatting.
    /// </summary>
    public class PrintItems
    {
        public string Item { get; set; }

        /// <summary>
        /// Kept as text so callers choose the format. The ticket total is passed to PrintTicket on
        /// its own and is not added up from these values.
        /// </summary>
        public string Point { get; set; }

        public string Qnty { get; set; }
    }
}
