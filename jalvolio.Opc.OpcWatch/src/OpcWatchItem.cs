using System;
using System.Resources;
using System.Reflection;

namespace jalvolio.Opc.OpcWatch
{
	/// <summary>
	/// Implementation of <see cref="WatchItem"/> for use with the <see cref="OpcDataAdapter"/>.
	/// </summary>
	internal class OpcWatchItem : WatchItem
	{
		private ResourceManager m_StringTable = new ResourceManager("jalvolio.Opc.OpcWatch.stringTable", Assembly.GetExecutingAssembly());

		private OpcDataAdapter owner;
		private OpcVariable variable;

		private string tag;			// local variable containing the item's description (tag)
		private string value_;		// local variable containing the item's value
		private string quality;		// local variable containing the item's quality
		private string timeStamp;	// local variable containing the timeStamp the value was assigned to the item
		private string datatype;	// local variable containing the datatype of the item


		internal OpcWatchItem(OpcDataAdapter owner, OpcVariable variable)
		{
			this.owner = owner;
			ReInitialize(variable);
		}

		internal void ReInitialize(OpcVariable variable)
		{
			// user only readable variables
			this.variable = variable;
			// Only the tag is derived here. The path is always taken live from the variable.
			tag = ExtractTag(variable.Id);
			value_ = null;
			quality = String.Empty;
			timeStamp = String.Empty;
		}


		/// <summary>
		/// Access to the column values.
		/// </summary>
		internal override string this[string column]
		{
			get
			{
				// Column names are the localized resource strings, the same ones
				// OpcDataAdapter.Columns returns. Any other name yields null.
				if(column.Equals(m_StringTable.GetString("TXT_TAG")))
				{
					return tag;
				}
				else if(column.Equals(m_StringTable.GetString("TXT_PATH")))
				{
					return variable.Path;
				}
				else if(column.Equals(m_StringTable.GetString("TXT_VALUE")))
				{
					// With no cached value this is a synchronous server read. Any failure,
					// including a null value, shows as empty.
					if(value_ == null)
					{
						try
						{
							return variable.Value.ToString();
						}
						catch(Exception)
						{
							return String.Empty;
						}
					}
					else
					{
						return value_;
					}
				}
				else if(column.Equals(m_StringTable.GetString("TXT_DATATYPE")))
				{
					return datatype;
				}
				else if(column.Equals(m_StringTable.GetString("TXT_QUALITY")))
				{
					return quality;
				}
				else if(column.Equals(m_StringTable.GetString("TXT_TIMESTAMP")))
				{
					return timeStamp;
				}
				else
				{
					return null;
				}
			}

		}


		/// <summary>
		/// Readonly access to the current variable.
		/// </summary>
		internal OpcVariable Variable
		{
			get
			{
				return variable;
			}
		}


		/// <summary>
		/// Readonly access to the id and path.
		/// </summary>
		internal override string Info
		{
			get
			{
				return String.Format("ID: {0}" + Environment.NewLine + "Path: {1}", variable.Id, variable.Path);
			}
		}


		/// <summary>
		/// Writes a new value to the variable of this item.
		/// </summary>
		internal override void SetValue(string newValue)
		{
			try
			{
				variable.Value = newValue;
			}
			catch(Exception ex)
			{
				owner.FireError(ex.Message);
			}
		}

		/// <summary>
		/// Uses the owner to change the path of this item.
		/// </summary>
		internal override bool AlterPath(string path)
		{
			try
			{
				// Returns false after reporting the error when the new path cannot be subscribed,
				// in which case the old path is kept.
				owner.AlterPath(this, path);
				return true;
			}
			catch(Exception ex)
			{
				owner.FireError(ex.Message);
				return false;
			}
		}


		/// <summary>
		/// Called by the owner DataAdapter whenever an item changed.
		/// </summary>
		/// <param name="e">New value, quality, timestamp and datatype of the item.</param>
		internal void Update(DataChangedEventArgs e)
		{
			value_ = e.NewValue.ToString();
			quality = e.Quality.ToString();
			timeStamp = e.Timestamp.ToLongTimeString() + "." + e.Timestamp.Millisecond.ToString("000");
			datatype = e.Datatype.ToString();
		}


		internal void Invalidate()
		{
            // Datatype is left as is, because it does not change between notifications.
            value_ = null;
			quality = String.Empty;
			timeStamp = String.Empty;
		}

		/// <summary>
		/// Extracts the tag from the end of an item id.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		private string ExtractTag(string id)
		{
			// Searches the whole id for the last '/' or '.'. "Line1.Motor.Speed" gives "Speed", an
			// id without a delimiter is its own tag, and an id ending in a delimiter gives an
			// empty tag.
			int pos = id.LastIndexOfAny(OpcDataAdapter.TAG_DELIMITERS.ToCharArray(), id.Length - 1);
			string tag;

			if(pos != -1)
			{
				tag= id.Substring(pos + 1, id.Length - (pos + 1));
			}
			else
			{
				tag = id;
			}

			return tag;
		}
	}
}
