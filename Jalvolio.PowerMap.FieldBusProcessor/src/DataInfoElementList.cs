using System;
using System.Collections;

namespace Jalvolio.PowerMap.FieldBusProcessor
{
	/// <summary>
	/// Typed wrapper over CollectionBase; the typed Add and indexer let only DataInfoElement
	/// objects in through this class, though the IList interface of the base is still open.
	/// </summary>
	public class DataInfoElementList : CollectionBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public DataInfoElementList()
		{
		}

		/// <summary>
		/// Add a new <code>DataInfoElement</code> object to the <code>DataInfoElementList</code> collection.
		/// </summary>
		/// <param name="obj">The <code>DataInfoElement</code> object to add in the collection.</param>
		/// <returns>The index of the new element.</returns>
		public int Add(DataInfoElement obj)
		{
			// Returns the position the element was stored at, which is Count minus one after the
			// call.
			return InnerList.Add(obj);
		}

		/// <summary>
		/// Property get an element in this <code>DataInfoElementList</code> collection.
		/// </summary>
		/// <param name="index">The index of the element.</param>
		/// <returns>The requested <code>DataInfoElement</code> object element in this <code>DataInfoElementList</code> collection.</returns>
		public DataInfoElement this[int index]
		{
			get
			{
				// Throws ArgumentOutOfRangeException for an index outside zero to Count minus one.
				return (DataInfoElement)this.InnerList[index];
			}
		}

		/// <summary>
		/// Check if the object <code>DataInfoElement</code> is in the <code>DataInfoElementList</code> collection.
		/// </summary>
		/// <param name="obj">The searched <code>DataInfoElement</code> object.</param>
		/// <returns>True, if the object is found, otherwise false.</returns>
		public bool Contains(DataInfoElement obj)
		{
			return InnerList.Contains(obj);
		}

		/// <summary>
		/// Search for an element and return their zero-based index.
		/// </summary>
		/// <param name="obj">The searched object.</param>
		/// <returns>The zero-based index of the searched object.</returns>
		public int BinarySearch(DataInfoElement obj)
		{
			// ArrayList.BinarySearch only gives a meaningful result when the list is sorted by the
			// elements' own comparison; a negative result is the bitwise complement of the
			// insertion point.
			return this.InnerList.BinarySearch(obj);
		}

		/// <summary>
		/// Hierarchy levels are not evaluated; no index is returned.
		/// </summary>
		/// <param name="nLevel">The hierarchy level</param>
		/// <returns>Always -1.</returns>
		public int GetLastIndexByLevel(int nLevel)
		{
			return -1; 
		}

		/// <summary>
		/// Hierarchy levels are not evaluated; no elements are counted.
		/// </summary>
		/// <param name="ParentLevel">The hierarchy level</param>
		/// <returns>Always 0.</returns>
		public int GetChildLevelCount(int ParentLevel)
		{
			return 0;
		}

		/// <summary>
		/// Returns the <code>DataInfoElement</code> object with the specified internal id.
		/// </summary>
		/// <param name="internIdx">The internal id</param>
		/// <returns>The requested <code>DataInfoElement</code> object.</returns>
		public DataInfoElement GetElementByOwnIndex(int internIdx)
		{
			// Linear scan, so the cost grows with the list; if two elements share an internal
			// index, the first one found wins.
			for(int i=0; i<this.Count; i++)
			{
				if(this[i].GetInternalIndex() == internIdx)
				{
					return this[i];
				}
			}
			// Null means no element carries this internal index; callers must check for it.
			return null;
		}
	}
}
