using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace jalvolio.Cec.Helper
{
    /// <summary>
    /// Finds rows, cells and cell positions of a DataGrid through its item containers and visual
    /// tree.
    /// </summary>
    public class DataGridHelper
    {
        /// <summary>
        /// First visual descendant of type T (depth first), or null.
        /// </summary>
        public static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            T child = default(T);
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count && child == null; i++)
            {
                Visual v = VisualTreeHelper.GetChild(parent, i) as Visual;
                child = v as T;
                if (child == null && v != null)
                {
                    child = GetVisualChild<T>(v);
                }
            }
            return child;
        }

        /// <summary>
        /// Row container of the item at index; a row not generated yet is scrolled into view first.
        /// </summary>
        public DataGridRow GetRow(DataGrid grid, int index)
        {
            if (index < 0 || index >= grid.Items.Count)
            {
                return null;
            }
            DataGridRow row = grid.ItemContainerGenerator.ContainerFromIndex(index) as DataGridRow;
            if (row == null)
            {
                grid.UpdateLayout();
                grid.ScrollIntoView(grid.Items[index]);
                row = grid.ItemContainerGenerator.ContainerFromIndex(index) as DataGridRow;
            }
            return row;
        }

        /// <summary>
        /// Cell at row and column, or null when either is out of range.
        /// </summary>
        public DataGridCell GetCell(DataGrid grid, int row, int column)
        {
            DataGridRow rowContainer = this.GetRow(grid, row);
            if (rowContainer == null || column < 0 || column >= grid.Columns.Count)
            {
                return null;
            }
            DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(rowContainer);
            if (presenter == null)
            {
                grid.ScrollIntoView(rowContainer, grid.Columns[column]);
                presenter = GetVisualChild<DataGridCellsPresenter>(rowContainer);
                if (presenter == null)
                {
                    return null;
                }
            }
            DataGridCell cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
            if (cell == null)
            {
                grid.ScrollIntoView(rowContainer, grid.Columns[column]);
                cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
            }
            return cell;
        }

        /// <summary>
        /// Column (display index) and row index of the first added cell; false if there is none.
        /// </summary>
        public bool GetColumnRowIndex(SelectedCellsChangedEventArgs e, DataGrid grid, out int colIdx, out int rowIdx)
        {
            colIdx = -1;
            rowIdx = -1;
            if (e == null || grid == null || e.AddedCells.Count == 0)
            {
                return false;
            }
            DataGridCellInfo info = e.AddedCells[0];
            if (info.Column != null)
            {
                colIdx = info.Column.DisplayIndex;
            }
            rowIdx = grid.Items.IndexOf(info.Item);
            return colIdx != -1 && rowIdx != -1;
        }
    }
}
