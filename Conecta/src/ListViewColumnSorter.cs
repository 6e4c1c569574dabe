/*
 * Compares two ListView rows by the text of one column, for use as a ListView item sorter. The
 * caller sets SortColumn, Order and SortDataType before sorting. In date mode both texts are read
 * as pt-BR dates, and the pair falls back to case-insensitive current-culture text comparison when
 * either text does not parse.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace Conecta
{
    /// <summary>
    /// Ordena as linhas do ListView pela coluna clicada, como texto ou, na coluna "Data", como data.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        /// <summary>
        /// Chooses how Compare reads the column: LCString always as text, LCDate as a pt-BR date
        /// only when both values of a pair parse.
        /// </summary>
        public enum ColumnDataType
        {
            LCString,
            LCDate
        }

        #region Propriedades
        public int SortColumn { get; set; }
        public SortOrder Order { get; set; }
        public ColumnDataType SortDataType { get; set; }
        #endregion

        public ListViewColumnSorter()
        {
            SortColumn = 0;
            Order = SortOrder.None;
            SortDataType = ColumnDataType.LCString;
        }

        public int Compare(object x, object y)
        {
            // With no order, every pair reports equal, so the sort imposes no ordering of its own.
            if (Order == SortOrder.None)
                return 0;

            // Each row must have at least SortColumn + 1 subitems, or the SubItems indexer throws.
            string textoX = ((ListViewItem)x).SubItems[SortColumn].Text;
            string textoY = ((ListViewItem)y).SubItems[SortColumn].Text;
            int resultado;

            DateTime dataX, dataY;
            CultureInfo br = new CultureInfo("pt-BR");
            // pt-BR reads the day before the month, so for dates in different months the date
            // order can differ from the text order; an empty or unparsable text on either side
            // sends the pair to the text branch.
            if (SortDataType == ColumnDataType.LCDate
                && DateTime.TryParse(textoX, br, DateTimeStyles.None, out dataX)
                && DateTime.TryParse(textoY, br, DateTimeStyles.None, out dataY))
            {
                resultado = DateTime.Compare(dataX, dataY);
            }
            else
            {
                resultado = string.Compare(textoX, textoY, StringComparison.CurrentCultureIgnoreCase);
            }

            // Descending negates the result; Ascending returns it unchanged.
            return Order == SortOrder.Descending ? -resultado : resultado;
        }
    }
}
