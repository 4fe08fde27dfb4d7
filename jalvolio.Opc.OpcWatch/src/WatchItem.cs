/*
 * An abstract watched value whose indexer returns cell text by column header; a null return leaves
 * the cell unchanged.
 */
using System.Windows.Forms;

namespace jalvolio.Opc.OpcWatch
{
	internal abstract class WatchItem
	{
		#region Properties

		internal ListViewItem LvItem;
		internal abstract string this[string column] { get; }
		internal abstract string Info { get; }

		#endregion

		#region Methods

		internal abstract void SetValue(string newValue);
		/// <summary>
		/// Returning false rejects the path, and the control then cancels the label edit.
		/// </summary>
		internal abstract bool AlterPath(string path);

		#endregion
	}
}
