/*
 * Holds one I/O variable row: name, connection type, IEC type, bus type, address, comment,
 * read-only flag and the bus types to pick from. Each setter raises PropertyChanged only when the
 * incoming value differs from the stored one, so bound views refresh. Name, Comment, Address,
 * ConnType and IECType are trimmed before storing, while BusType and ListOfBusTypes keep what they
 * receive.
 */
namespace NsPIVEditor
{
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// Class representing IoVariable
    /// </summary>
    public class IoVariable : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the choices for BusType; the setter swaps in the caller's list reference rather
        /// than copying its items.
        /// </summary>
        private List<string> listOfBusTypes;
        private bool isRO;
        /// <summary>
        /// Text fields start empty, not null; the trimming setters throw on null, so only busType
        /// can later hold null.
        /// </summary>
        private string name = string.Empty;
        private string connType = string.Empty;
        private string iecType = string.Empty;
        private string busType = string.Empty;
        private string address = string.Empty;
        private string comment = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="IoVariable" /> class.
        /// </summary>
        public IoVariable()
        {
            // Ensures ListOfBusTypes is non-null until its setter is given null.
            this.listOfBusTypes = new List<string>();
        }

        /// <summary>
        /// Gets or sets variable name
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                // The comparison uses the untrimmed value, so setting "A " while "A" is stored
                // still raises the event even though the stored value stays "A".
                if (value != this.name)
                {
                    // A null value throws NullReferenceException here, because null always differs
                    // from the stored non-null string.
                    this.name = value.Trim().Trim();
                    this.NotifyPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets or sets comment
        /// </summary>
        public string Comment
        {
            get
            {
                return this.comment;
            }

            set
            {
                if (value != this.comment)
                {
                    this.comment = value.Trim().Trim();
                    this.NotifyPropertyChanged("Comment");
                }
            }
        }

        /// <summary>
        /// Gets or sets variable address
        /// </summary>
        public string Address
        {
            get
            {
                return this.address;
            }

            set
            {
                if (value != this.address)
                {
                    this.address = value.Trim().Trim();
                    this.NotifyPropertyChanged("Address");
                }
            }
        }

        /// <summary>
        /// Get or sets variable bustype
        /// </summary>
        public string BusType
        {
            get
            {
                return this.busType;
            }

            set
            {
                if (value != this.busType)
                {
                    // Stored exactly as given, without trimming, so surrounding spaces and null
                    // both survive.
                    this.busType = value;
                    this.NotifyPropertyChanged("BusType");
                }
            }
        }

        /// <summary>
        /// Gets or Sets ListOfBustype
        /// </summary>
        public List<string> ListOfBusTypes
        {
            get
            {
                return this.listOfBusTypes;
            }

            set
            {
                // This is a reference comparison: a different list object with identical items
                // still replaces the old one and notifies.
                if (value != this.listOfBusTypes)
                {
                    this.listOfBusTypes = value;
                    this.NotifyPropertyChanged("ListOfBusTypes");
                }
            }
        }

        /// <summary>
        /// Gets or sets variable connType
        /// </summary>
        public string ConnType
        {
            get
            {
                return this.connType;
            }

            set
            {
                if (value != this.connType)
                {
                    this.connType = value.Trim().Trim();
                    this.NotifyPropertyChanged("ConnType");
                }
            }
        }

        /// <summary>
        /// Gets or sets variable IECType
        /// </summary>
        public string IECType
        {
            get
            {
                return this.iecType;
            }

            set
            {
                if (value != this.iecType)
                {
                    this.iecType = value.Trim().Trim();
                    this.NotifyPropertyChanged("IECType");
                }
            }
        }

        /// <summary>
        /// Gets or sets variable IsRO
        /// </summary>
        public bool IsRO
        {
            get
            {
                return this.isRO;
            }

            set
            {
                // Assigning the current flag again raises no event.
                if (value != this.isRO)
                {
                    this.isRO = value;
                    this.NotifyPropertyChanged("IsRO");
                }
            }
        }

        /// <summary>
        /// Property changed event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies property (value) is changed
        /// </summary>
        /// <param name="info">Property changed</param>
        public void NotifyPropertyChanged(string info)
        {
            // The event is null while nobody subscribes, and invoking it then would throw.
            if (this.PropertyChanged != null)
            {
                // The name string must match the property name exactly, or bindings listening for
                // it will not update.
                this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
