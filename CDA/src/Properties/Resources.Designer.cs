namespace CDA.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CDA.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add to signal list.
        /// </summary>
        public static string Context_Menu_Add_Singal {
            get {
                return ResourceManager.GetString("Context_Menu_Add_Singal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove from signal list.
        /// </summary>
        public static string Context_Menu_Remove_Signal {
            get {
                return ResourceManager.GetString("Context_Menu_Remove_Signal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The signal list is empty: add variables before starting..
        /// </summary>
        public static string Message_Signal_List_Empty {
            get {
                return ResourceManager.GetString("Message_Signal_List_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The variable could not be removed from the signal list..
        /// </summary>
        public static string Message_Variable_Delete_Impossible {
            get {
                return ResourceManager.GetString("Message_Variable_Delete_Impossible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variable removed from the signal list..
        /// </summary>
        public static string Message_Variable_Deleted {
            get {
                return ResourceManager.GetString("Message_Variable_Deleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The variable could not be added to the signal list..
        /// </summary>
        public static string Message_Variable_Not_Resolved {
            get {
                return ResourceManager.GetString("Message_Variable_Not_Resolved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variable added to the signal list..
        /// </summary>
        public static string Message_Variable_Added {
            get {
                return ResourceManager.GetString("Message_Variable_Added", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Online server not found..
        /// </summary>
        public static string Message_Onlsvr_Not_Found {
            get {
                return ResourceManager.GetString("Message_Onlsvr_Not_Found", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Online server found..
        /// </summary>
        public static string Message_Onlsvr_Found {
            get {
                return ResourceManager.GetString("Message_Onlsvr_Found", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No online session to the controller could be opened..
        /// </summary>
        public static string Message_Online_Session_Impossible {
            get {
                return ResourceManager.GetString("Message_Online_Session_Impossible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Online session opened; loading the variable list..
        /// </summary>
        public static string Message_Online_Session_Got {
            get {
                return ResourceManager.GetString("Message_Online_Session_Got", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data are being stored to the file..
        /// </summary>
        public static string Message_Data_Stored {
            get {
                return ResourceManager.GetString("Message_Data_Stored", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file could not be opened; data are not stored..
        /// </summary>
        public static string Message_Data_Not_Stored {
            get {
                return ResourceManager.GetString("Message_Data_Not_Stored", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data are no longer stored..
        /// </summary>
        public static string Message_Data_No_Longer_Stored {
            get {
                return ResourceManager.GetString("Message_Data_No_Longer_Stored", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update interval changed..
        /// </summary>
        public static string Message_Interval_Updated {
            get {
                return ResourceManager.GetString("Message_Interval_Updated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid update interval: enter an integer from 5 to 1000 (ms)..
        /// </summary>
        public static string Message_Interval_Invalid {
            get {
                return ResourceManager.GetString("Message_Interval_Invalid", resourceCulture);
            }
        }
    }
}
