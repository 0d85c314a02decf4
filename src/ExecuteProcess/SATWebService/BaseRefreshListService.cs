/*
 * Renders the request list into the hosted page. RefreshDownloadTable reads all requests from
 * Manager and splits those of the selected RFC into pending and history tabs. It builds each row
 * with GetRowValue and swaps in the panel HTML, then calls DisplayRequestPanel and sets the panel
 * class by download provider. AddAttributeValue appends a class after removing any existing
 * occurrence of it. WBrowser must be set and its document must hold the expected element ids.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FluentSharp.CoreLib;
using IxreNex.Schemas.Configuration;
using IxreNex.Schemas.SATWebService;
using IxreNex.SATWebServices;

namespace IxreNex.WF.ExecuteProcess.SATWebService
{
    public class BaseRefreshListService
    {
        /// <summary>
        /// Marks the next rendered row as new; GetRowValue clears it after one row, so at most one
        /// row per refresh gets the newRequest class.
        /// </summary>
        private bool _firstOne = false;
        private WebBrowser _wbrowser;
        public WebBrowser WBrowser
        {
            get { return _wbrowser; }
            set { _wbrowser = value; }
        }

        public void RefreshDownloadTable(bool hasNewRow = false, bool forceDisplay = true)
        {
            // Pending rows render first, so the highlighted row is the pending one with the
            // highest Id, or the top history row when nothing is pending.
            _firstOne = hasNewRow;
            var pendingHtml = new StringBuilder();
            var historyHtml = new StringBuilder();

            var requestList = Manager.Instance.GetAllRequestData();

            // Both panels are emptied and the RFC label and tab headers rewritten, with Pendientes
            // as the active tab.
            WBrowser.Document.GetElementById("nav-home").InnerHtml = "";
            WBrowser.Document.GetElementById("nav-profile").InnerHtml = "";
            WBrowser.Document.GetElementById("RfcForDownloadsId").InnerHtml = Manager.Instance.RfcForDownloads;
            WBrowser.Document.GetElementById("nav-tab").InnerHtml = 
                "<a class=\"nav-item nav-link active\" id=\"nav-home-tab\" data-toggle=\"tab\" href=\"#nav-home\" role=\"tab\" aria-controls=\"nav-home\" aria-selected=\"true\">Pendientes </a> " +
                "<a class=\"nav-item nav-link\" id=\"nav-profile-tab\" data-toggle=\"tab\" href=\"#nav-profile\" role=\"tab\" aria-controls=\"nav-profile\" aria-selected=\"false\">Historial </a> ";

            var pendingPanel = WBrowser.Document.GetElementById("nav-home");
            var historyPanel = WBrowser.Document.GetElementById("nav-profile");

            // The wrapper divs reuse the ids nav-home and nav-profile, so after the OuterHtml swap
            // below the next refresh can find the panels again.
            pendingHtml.Append("<div class='tab-pane fade show active' id='nav-home' role='tabpanel' aria-labelledby='nav-home-tab'>");
            historyHtml.Append("<div class='tab-pane fade' id='nav-profile' role='tabpanel' aria-labelledby='nav-profile-tab'>");

            // Pending means same RFC and a state other than Descargado or No disponible, newest Id
            // first, capped at TopPendingRows; e.g. with a cap of 5 and 8 matches, only the 5
            // highest Ids are shown.
            foreach (var row in requestList.where(y => y.Rfc.Equals(Manager.Instance.RfcForDownloads) && y.Estado.Equals("Descargado") == false && y.Estado.Equals("No disponible") == false ).OrderByDescending(x => x.Id).Take(Manager.Instance.TopPendingRows))
            {
                pendingHtml.Append(GetRowValue(row));
            }

            // History takes the two complementary states, Descargado and No disponible, for the
            // same RFC, capped at TopHistoryRows.
            foreach (var row in requestList.where(y => y.Rfc.Equals(Manager.Instance.RfcForDownloads) && (y.Estado.Equals("Descargado") || y.Estado.Equals("No disponible"))).OrderByDescending(x => x.Id).Take(Manager.Instance.TopHistoryRows))
            {
                historyHtml.Append(GetRowValue(row));
            }

            pendingHtml.Append("</div>");
            historyHtml.Append("</div>");
            pendingPanel.OuterHtml = pendingHtml.ToString();
            historyPanel.OuterHtml = historyHtml.ToString();

            DisplayRequestPanel(forceDisplay);

            var downloadProvider = Manager.Instance.DownloadProvider;
            var idRequestPanel = WBrowser.Document.GetElementById("idRequestPanel");
            // For SAT or FIEL the panel is hidden whatever forceDisplay says. SetAttribute
            // replaces the whole className, dropping the show class DisplayRequestPanel added.
            // AddAttributeValue then strips that same string and re-adds it after a space.
            if (downloadProvider == DownloadProvider.SAT || downloadProvider == DownloadProvider.FIEL)
            {
                idRequestPanel.SetAttribute("className", "panel-details hide-request-panel");
                idRequestPanel.AddAttributeValue("className", "panel-details hide-request-panel");
            }
            else if (forceDisplay)
            {
                idRequestPanel.AddAttributeValue("className", "panel-details display-request-panel");
            }
        }

        public void DisplayRequestPanel(bool forceDisplay = true)
        {
            // When not forced, both the button icon and the panel's class stay untouched.
            if(forceDisplay == false) return;

            var panelButton = WBrowser.Document.GetElementById("idRequestPanelButton");
            // Each element is optional; a missing one is skipped.
            if (panelButton != null)
            {
                // Swaps the toggle button's icon to the cancel icon while the panel is shown.
                panelButton.InnerHtml = "<em class=\"\"><img src=\"content300/img/icon-cancel2.png\" alt=\"\" /></em>";
            }

            var requestPanel = WBrowser.Document.GetElementById("idRequestPanel");
            if (requestPanel != null)
            {
                requestPanel.AddAttributeValue("className", "show");
            }
        }
        
        /// <summary>
        /// Builds one row's HTML from a request; DateTime.Parse throws on dates it cannot read, and
        /// that exception leaves RefreshDownloadTable.
        /// </summary>
        private string GetRowValue(RequestRow dat)
        {
            var pendingClass = string.Empty;
            var statusClass = string.Empty;
            var textClass = string.Empty;
            var displayDownload = false;

            var dateI = DateTime.Parse(dat.FechaInicial).ToString("dd/MM/yyyy");
            var dateF = DateTime.Parse(dat.FechaFinal).ToString("dd/MM/yyyy");
            // Terminado is displayed as the action text Descargar; every other state is shown as
            // stored.
            var status = dat.Estado == "Terminado" ? "Descargar" : dat.Estado;
            // States not listed here keep empty classes and get no download button.
            switch (dat.Estado)
            {
                case "Pendiente":
                    pendingClass = "pendiente";
                    textClass = "nav-text";
                    statusClass = "badge-warning-alert-standar-icons";
                    break;
                case "Terminado":
                    pendingClass = "descargar detail-icon";
                    textClass = "nav-text";
                    statusClass = "badge-success-alert-standar-icons";
                    // Only finished requests get the download button.
                    displayDownload = true;
                    break;
                case "No disponible":
                case "Fallida":
                    pendingClass = "error";
                    textClass = "nav-text";
                    statusClass = "badge-danger-alert-standar-icons";
                    break;
                case "Fallo SAT":
                    pendingClass = "error";
                    textClass = "nav-text";
                    statusClass = "badge-danger-alert-standar-icons";
                    break;
                case "Descargado":
                    pendingClass = "check";
                    textClass = "nav-text";
                    statusClass = "badge-success-alert-standar-icons";
                    break;
            }

            // Placeholders: 0 is the new-row class, 1 and 2 the request date and time, and 3 the
            // Id padded to five digits (e.g. 42 becomes 00042). 4 is the document type, 5 and 6
            // the reformatted start and end dates, 7 and 8 the badge classes, 9 the status text,
            // 10 the optional download button, and 11 the Id for the detail icon.
            var downloadIconHtml = "<div class='row bb align-items-left {0}' >" +
                                    " <div class='col-sm-6 col-md-3 text-left'>{1} {2} </div>" +
                                    " <div class='col-sm-6 col-md-1 text-left'>" +
                                    " <strong>{3}</strong>" +
                                    " </div>" +
                                    " <div class='col-sm-6 col-md-2'>{4}</div>" +
                                    " <div class='col-sm-6 col-md-2' style='padding: 1px;' >{5} - {6}</div>" +
                                    " <div class='col-sm-6 col-md-2 text-left'>" +
                                    " <span class='badge {7} text-{8}'style=\"text-align:center;\">"+
                                    " <strong>{9}</strong>" +
                                    " </span>" +
                                    " </div>" +
                                    " <div class='align-items-right text-right' style='display:flex; float:left; height: 20px; width: 30px;'>" +
                                    " {10}" +
                                    " </div>" +
                                    " <div class='align-items-left' style='height: 20px; width: 30px; display: flex;'>" +
                                    " <span class=''>" +
                                    " <i class=''><img style=\"cursor:pointer;\" src=\"content300/img/icon-visibility.png\" width=\"120%\" height=\"120%\" alt='' title='Ver detalle solicitud' data-providertype='DisplayRequestService' data-documenttype='{11}'/></i>" +
                                    " </span>" +
                                    " </div>" +
                                    " </div>";
            // Like the detail icon, this button carries the request Id in data-documenttype
            // alongside a data-providertype name.
            var downloadButtonHtml = " <span class='badge '>" +
                                     " <i class=''><img style=\"cursor:pointer;\" src=\"content300/img/icon-cloud-download.png\" width=\"140%\" height=\"130%\" alt='' title='Descargar comprobantes' data-providertype='DownloadRequestService' data-documenttype='{0}'/></i>" +
                                     " </span> ";

            var result = string.Format(downloadIconHtml,
                _firstOne ? "newRequest" : "",
                dat.Fecha,
                dat.Hora,
                dat.Id.ToString("00000"),
                dat.TipoDocumento,
                dateI,
                dateF,
                statusClass,
                textClass,
                status,
                displayDownload ? string.Format(downloadButtonHtml, dat.Id): "",
                dat.Id);
            // Cleared after the first row so later rows render without newRequest.
            if (_firstOne)
            {
                _firstOne = false;
            }

            return result;
        }
    }

    public static class HtmlElementExtensions
    {
        /// <summary>
        /// Adds a value to an attribute once; existing occurrences of the substring are removed
        /// before it is appended after a space. For example, className "panel-details" with value
        /// "show" becomes "panel-details show". A blank attribute name does nothing.
        /// </summary>
        public static void AddAttributeValue(this HtmlElement htmlElement, string attribute, string value)
        {
            if (!string.IsNullOrWhiteSpace(attribute))
            {
                var attributeValue = htmlElement.GetAttribute(attribute);
                // A null attribute takes the value on its own, with no leading space.
                if (attributeValue == null)
                    attributeValue = value;
                else
                {
                    attributeValue = attributeValue.Replace(value, "");
                    attributeValue = attributeValue + " " + value;
                }

                htmlElement.SetAttribute(attribute, attributeValue);
            }
        }
    }
}
