/*
 * Contract for the intersection grid view model: one row view model per entry in AllIntersections,
 * the AllMValues strings, and the single intersection view model in focus.
 */
using System.Collections.ObjectModel;
using System.Windows;

namespace jalvolio.Cec.CeContracts
{
    public interface IAllIntersectionsViewModel
    {
        #region -------------------- properties --------------------

        ObservableCollection<ICurrentRowIntersectionViewModel> AllIntersections { get; set; }

        ObservableCollection<string> AllMValues { get; set; }

        ICurrentSingleIntersectionViewModel CurrentSingleIntersectionViewModel { get; set; }
        #endregion

        #region -------------------- methods --------------------

        void ClearEvents();

        /// <summary>
        /// Takes the column index first and the row index second.
        /// </summary>
        void SetCurrentColRow(int curCol, int curRow);

        #endregion
    }
}
