using CommunicationComponentLib;
using System;
using DataAnalyserLib;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using WpfPlotter;
using System.Timers;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Input;
using System.Threading;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Collections.Specialized;
using DataStoreLib;

namespace CDA
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
        public partial class MainWindow : Window, INotifyPropertyChanged
        {
            /// <summary>
            /// Static, so shared by every MainWindow instance.
            /// </summary>
            static ICommunicationComponent m_CommComponent;
            static IDataStore m_DataStore;
            List<IVariable> _VarList;
            private List<IVariable> _SignalListWithValues;
            private ObservableCollection<IVariable> _SignalList;
            public ObservableCollection<IVariable> SignalList {
                get {
                    return _SignalList; 
                    }
                set {
                    _SignalList = value;
                    OnPropertyChanged("SignalList");
                    }
                }
    
            /// <summary>
            /// True means stopped; IsOnline is its inverse.
            /// </summary>
            bool _Stop;                 //communication ON (true)/OFF(false)     
            /// <summary>
            /// Volatile because the save thread polls it through IsSaving in SaveDataList.
            /// </summary>
            volatile bool _StartSave;   //saving process ON(true)/OFF(false)
            /// <summary>
            /// The getter is derived from _StartSave and _Stop, and the setter ignores its value.
            /// Assigning it only raises the notification so bindings read the getter again.
            /// </summary>
            public bool EnableSaveButton
                {
                get {
                        return !_StartSave && !_Stop;
                    }
                set {
                        OnPropertyChanged("EnableSaveButton");
                    }   
                }
            bool _enableStartButton;
            bool _enableShowVarButton;
            public bool EnableShowVarButton {
                get { return _enableShowVarButton; }
                set {
                    _enableShowVarButton = value;
                    OnPropertyChanged("EnableShowVarButton");
                }
            }
            public bool EnableStartButton {
                get
                {
                    return _enableStartButton;
                }
                set
                {
                    _enableStartButton = value;
                    OnPropertyChanged("EnableStartButton");
                }
            }
            public bool IsSaving
            {
                get
                {
                    return _StartSave;
                }
                set
                {
                    _StartSave = value;
                    // The assigned value is ignored; this only refreshes EnableSaveButton.
                    EnableSaveButton = !_StartSave;
                    OnPropertyChanged("IsSaving");
                }
            }
            public bool IsOnline
            {
                get
                {
                    return !_Stop;
                }
                set
                {
                    _Stop = !value;
                    // Only the notification matters here; the save button state comes from the
                    // getter.
                    EnableSaveButton = _Stop;
                    EnableStartButton = _Stop;
                    OnPropertyChanged("IsOnline");
                }
            }
            private int _updateInterval = 200;
            /// <summary>
            /// Milliseconds. They are forwarded to the communication component once it exists, and
            /// they are also the first wait timeout in SaveDataList.
            /// </summary>
            public int UpdateInterval
            {
                get
                {
                    return _updateInterval;
                }
                set
                {
                    _updateInterval = value;
                    if (m_CommComponent != null)
                    {
                        m_CommComponent.SetUpdateInterval(_updateInterval);
                    }
                    OnPropertyChanged("UpdateInterval");
                }
            }
            private ObservableCollection<SolidColorBrush> _brushes;
            public ObservableCollection<SolidColorBrush> Brushes
            {
                get { return _brushes; }
                set
                {
                    _brushes = value;
                    OnPropertyChanged("Brushes");
                }
            }
           


        /// <summary>
        /// Set by the values callback while saving. Each Set releases one WaitOne in the save
        /// thread.
        /// </summary>
        AutoResetEvent m_SyncEvent = new AutoResetEvent(false);
            public event PropertyChangedEventHandler PropertyChanged;

            protected void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

        public MainWindow()
        {
            _VarList = null;
            // Created before InitializeComponent so bindings to SignalList find a collection.
            SignalList = new ObservableCollection<IVariable>();
            _SignalListWithValues = null;
            

            InitializeComponent();
            IsSaving = false;
                //disabel signal start processing
            IsOnline = false;
                //disable start button
            EnableStartButton = false;

            // Binding
            this.DataContext = this;

                // Set OnlineServer if possible
            if (GetConnectionOnlineServer()) {
                // Complete ComboBox content
                ConnectionList.ItemsSource = m_CommComponent.GetConnectionList();
                ConnectionList.SelectedIndex = 0;
                EnableShowVarButton = true;
                }

            // Create Brushes for signal color selection
            _brushes = new ObservableCollection<SolidColorBrush>();
            // See http://en.wikipedia.org/wiki/Wikipedia:Template_messages/Accessibility
            // color-blind safe colors most commonly seen.
            _brushes.Add(new SolidColorBrush(Color.FromRgb(  0,   0,   0)));                 // Black
            _brushes.Add(new SolidColorBrush(Color.FromRgb(230, 159,   0)));                 // Orange
            _brushes.Add(new SolidColorBrush(Color.FromRgb( 86, 180, 233)));                 // Sky blue
            _brushes.Add(new SolidColorBrush(Color.FromRgb(  0, 158, 115)));                 // Bluish green
            _brushes.Add(new SolidColorBrush(Color.FromRgb(240, 228,  66)));                 // Yellow
            _brushes.Add(new SolidColorBrush(Color.FromRgb(  0, 114, 178)));                 // Blue
            _brushes.Add(new SolidColorBrush(Color.FromRgb(213,  94,   0)));                 // Vermillion
            _brushes.Add(new SolidColorBrush(Color.FromRgb(204, 121, 167)));                 // Reddish purple

            // Subscribed last, so nothing is forwarded while the window is being built.
            SignalList.CollectionChanged += SignalList_CollectionChanged;
            }

        /// <summary>
        /// The plotter receives a new list, so later edits to SignalList do not reach it until the
        /// next change.
        /// </summary>
        private void SignalList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // List of signals changed.
            if (_wpfControl != null)
                _wpfControl.SignalListChanged(new List<IVariable>(SignalList));
            }
    

        /// <summary>
        /// Stops the save loop before shutting communication down. m_CommComponent is always
        /// assigned in the constructor.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
            {
            IsSaving = false;
            m_CommComponent.Stop();
            base.OnClosing(e);
            }

        /// <summary>
        /// The menu has three items: add at index 0, separator at index 1, delete at index 2. The
        /// right-click handler relies on that count and those indexes.
        /// </summary>
        private ContextMenu ContMenuInitialize()
            {
                //create the ContextMenu
            ContextMenu contextMenu = new ContextMenu();      //menu contextuel des noeuds de la TreeView (arbre des variables)
               
                //item: add VAR to Signal List
            MenuItem menuItemAdd = new MenuItem();     // added VAR to Signal List
            menuItemAdd.Header = CDA.Properties.Resources.Context_Menu_Add_Singal;
            Image imgAdd = new Image();
            imgAdd.Source = new BitmapImage(new Uri(@"./Resources/Sign-Select-icon1.png", UriKind.Relative));
            menuItemAdd.Icon = imgAdd;
            menuItemAdd.Click += MenuItemAdd_Click;     //associate event handler
            contextMenu.Items.Add(menuItemAdd);
               
                //add a separator in menu
            contextMenu.Items.Add(new Separator());

                //item: remove VAR from Signal List
            MenuItem menuItemDel = new MenuItem();     // delete VAR from Signal List
            menuItemDel.Header = CDA.Properties.Resources.Context_Menu_Remove_Signal;
            Image imgDel = new Image();
            imgDel.Source = new BitmapImage(new Uri(@"./Resources/Sign-Delete-icon1.png", UriKind.Relative));
            menuItemDel.Icon = imgDel;
            menuItemDel.Click += MenuItemDel_Click;      //associate event handler
            contextMenu.Items.Add(menuItemDel);

            return contextMenu;
            }

        private void PopulateTreeView(List<IVariable> varList, char pathSeparator)
           {
            // One menu instance is shared by every leaf node, so its enabled state is reset on
            // each right click.
            ContextMenu contextMenu = ContMenuInitialize();
            TreeViewItem item = null;
            TreeViewItem lastNode = null;

            foreach (IVariable var in varList)
                {
                ItemCollection currItems = myTreeView.Items;

                // Existing nodes are reused and missing ones are created. "A.B.x" and "A.B.y"
                // share nodes A and B and add two leaves.
                string[] splitPath = var.InstancePath.Split(pathSeparator);
                foreach (string nodeStr in splitPath)
                    {
                     // If siblings share a header, the last match wins.
                     foreach (TreeViewItem node in currItems)
                        {
                          if (node.Header.Equals(nodeStr))
                                item = node;
                        }
                    if (item != null)
                        {
                            currItems = item.Items;
                            item = null;
                        }
                    else
                        {
                            item = new TreeViewItem();
                            item.Header = nodeStr;
                            currItems.Add(item);
                            currItems = item.Items;
                            lastNode = item;
                            item = null;
                        }
                    }  
                // The menu and right-click handler go to the last node created. Intermediate nodes
                // get neither.
                if (lastNode != null)
                    {
                         if (contextMenu != null) // add the context menu
                                 lastNode.ContextMenu = contextMenu;
                         lastNode.PreviewMouseRightButtonUp += prelastNode_PreviewMouseRightButtonUp;
                       };
                 }
            }
        
        // Handler for right button mouse click on TreeViewItem of the TreeView
        void prelastNode_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
            {
            TreeViewItem parentTVItem = sender as TreeViewItem;
            if (parentTVItem != null)
                {
                parentTVItem.Focus();
                // Determine the path selected
                string instancePath = VariablePathDetermine(parentTVItem);
                // Search VAR by Instancepath in VarList
                IVariable foundNode = VariableIdentify(instancePath);

                // chek if the selected variable is already in the signal list
                if (foundNode != null && SignalList != null)
                    {
                    ContextMenu cntmenu;
                    // Before the shared menu shows, only one of add or delete is enabled,
                    // depending on whether the variable is already watched.
                    if (SignalList.Contains(foundNode))
                        // variable in the signal list
                        {   // add delete
                        cntmenu = parentTVItem.ContextMenu;
                        if (cntmenu != null && cntmenu.Items.Count == 3)
                            {
                                (cntmenu.Items[0] as MenuItem).IsEnabled = false;  // add Signal
                                (cntmenu.Items[2] as MenuItem).IsEnabled = true;   // delete Signal
                                }
                            }
                        else
                        // variable not in the signal list
                            {   // see if it's possible to delete
                            cntmenu = parentTVItem.ContextMenu;
                            if (cntmenu != null && cntmenu.Items.Count == 3)
                                {
                                    (cntmenu.Items[2] as MenuItem).IsEnabled = false;  // delete Signal
                                    (cntmenu.Items[0] as MenuItem).IsEnabled = true;   // add Signal
                                    }
                                }
                        }
                    }
                }

        // path of variable which is shown as a node in the treeview
        string VariablePathDetermine(TreeViewItem item)
            {
            string str = "";
            if (item != null)
                {
                // first node
                str = item.Header.ToString();
                DependencyObject parent = item.Parent;
                // browse the tree up to the root 
                while (parent != null && parent is TreeViewItem)
                    {
                    // Joins with '.', which must match the separator given to PopulateTreeView so
                    // the result equals InstancePath.
                    str = ((TreeViewItem)parent).Header.ToString() + "." + str;
                    parent = ((TreeViewItem)parent).Parent;
                    }
                }
            return str;
            }


        //Recherche dans la VarList le(s) element (s) de la TreeView
        IVariable VariableIdentify(string Path)
            {   
            // An empty path returns null without scanning.
            if (Path != "")
                {
                // Linear scan. Tree nodes exist only after _VarList has been received, so it is
                // set by the time this runs.
                foreach (IVariable varTmp in _VarList)
                    {
                    if (varTmp.InstancePath == Path)
                        return varTmp;
                    }
                }     
            return null;
            }

        // Communication init (online server)

        bool GetConnectionOnlineServer()
            {
            bool retValue = false;
            // The handlers below are attached even when init fails, so the component is always
            // wired.
            m_CommComponent = new CommunicationComponent();  //creer interface Online server
            if (m_CommComponent != null)
                retValue = m_CommComponent.InitOnlineServer();  //set  and get connection
            if (!retValue)
                // failed to init online server
                MessageText.Text = CDA.Properties.Resources.Message_Onlsvr_Not_Found;
            else
                // online server is well initialized
                MessageText.Text = CDA.Properties.Resources.Message_Onlsvr_Found;

            // Create handlers for responses for component through online server
            m_CommComponent.SendIVariableList += m_CommComponent_SendIVariableList;
            m_CommComponent.SendIVariableListWithValues += m_CommComponent_SendIVariableListWithValues;

            return retValue;
            }

        private void ShowVariableTab_Click(object sender, RoutedEventArgs e)
        {
            bool requestSended=false;
                // Client send a request to online server to get variable list
            if (m_CommComponent != null) {
                // The selected item is expected to be a string connection name.
                m_CommComponent.SetConnectionName((string)(ConnectionList.SelectedItem));
                requestSended = m_CommComponent.RequestVariablesList();
                }
                // verify if the session has been founded or not 
            if (!requestSended)
                // Connection failed
                MessageText.Text = CDA.Properties.Resources.Message_Online_Session_Impossible;
            else
                {
                // Connection OK
                MessageText.Text = CDA.Properties.Resources.Message_Online_Session_Got;
                // Disabled after one successful request, because only the first variable list is
                // used.
                EnableShowVarButton = false;
                }
            }

        void m_CommComponent_SendIVariableList(object sender, MessageEventListArgs arg)
        { // get value of all VAR from the online srv
            // Later lists are ignored so the tree is never populated twice.
            if (_VarList == null)
            {
                    // fill in the VARLIST
                _VarList = arg.VarList;
                   // Show the variable list in the treeview window
                PopulateTreeView(_VarList,'.');
                    // Allow Start button (ONLINE)
                EnableStartButton = true;
            }
        }

        // Node's Context menu treatment
        // verify if the item which send a message is a treeviewitem or not
        TreeViewItem SearchItem(object sender)
            {
            if (sender != null)
                {
                // try to find out if the context menu is attached to a Node or not (is'nt the case for eg for signal list)
                ContextMenu cntMenu = (ContextMenu)((MenuItem)sender).Parent;
                // The sender must be a MenuItem inside a ContextMenu. PlacementTarget is the
                // element the menu was opened on.
                Type type = cntMenu.PlacementTarget.GetType();
                // if the context menu comes from a node
                if (type == typeof(TreeViewItem))
                    return (TreeViewItem)cntMenu.PlacementTarget;
                }
            return null;
            }

        // add a VAR to Signal List
        void MenuItemAdd_Click(object sender, RoutedEventArgs e)
            {
            TreeViewItem item = SearchItem(sender);
            if (item != null)
                {
                string instancePath = VariablePathDetermine(item);
                AddWatchVariable(instancePath);
                }    
            }
        // delete a VAR from Signal List
        void MenuItemDel_Click(object sender, RoutedEventArgs e)
            {
            TreeViewItem item = SearchItem(sender);
            if (item != null)
                {
                string instancePath = VariablePathDetermine(item);
                RemoveWatchVariable(instancePath);  
                }
            }
        
        // Button StartButton click
        void StartButton_Click(object sender, RoutedEventArgs e)
            {
                // create the ListWatchVariable and add it to the CommunicationComponent
            if (m_CommComponent != null)
                {
                // Sets IsOnline before the interval is pushed and polling starts with a snapshot
                // of SignalList.
                NeuStart();
                // Set the Update Interval to online server object
                m_CommComponent.SetUpdateInterval(_updateInterval);
                // start the cycle of values watching
                m_CommComponent.GetValuesVariablesFromSignalListARE(new List<IVariable>(SignalList));              
                }

            // if SignalList is Empty
            if (SignalList == null || SignalList.Count <= 0)
                // SignalList empty
                MessageText.Text = CDA.Properties.Resources.Message_Signal_List_Empty;


            }

        // remove a var from the signal list
        void RemoveWatchVariable(string instancePath)
            {
            IVariable var = VariableIdentify(instancePath);
            if (var != null && SignalList != null)
                {
                if (SignalList.Contains(var))
                    {
                    // Remove Variable from the SignalList(VarWatchList) of CommunicationComponent
                    if (!m_CommComponent.RemoveVariableFromSignalList(var))
                        {
                        MessageText.Text = CDA.Properties.Resources.Message_Variable_Delete_Impossible;
                        return;
                        }
                    // Remove selected Variable from SignalList
                    SignalList.Remove(var);
                    // While online, polling restarts with the remaining signals.
                    if (!_Stop)
                        // if the communication process is still running
                        // restart the cycle watching
                        m_CommComponent.GetValuesVariablesFromSignalListARE(new List<IVariable>(SignalList));

                    MessageText.Text = CDA.Properties.Resources.Message_Variable_Deleted;
                    return;
                    }
                }
            }

        // add of variable to the current watch list
        void AddWatchVariable(string instancePath)
            {
            IVariable var = VariableIdentify(instancePath);
            if (var!= null && SignalList != null)
                {
                if (!SignalList.Contains(var))
                    //variable not yet inthe watching list
                    {
                    // Random palette entry; with 8 brushes Next(8) gives 0..7, so two signals can
                    // share a color.
                    var.Color = Brushes[new Random().Next(Brushes.Count)];
                        
                    // Both branches register with the component before adding to SignalList. Only
                    // the online branch restarts polling.
                    if (!_Stop)
                        // communication process is still running
                        {
                        // Add Variable to the SignalList(VarWatchList) of CommunicationComponent
                        if (!m_CommComponent.AddVariableToSignalList(var))
                            { 
                            // not possible to add the variable
                            MessageText.Text = CDA.Properties.Resources.Message_Variable_Not_Resolved;
                            return;
                            }
                        // adding the variable in the VarWatchList is OK
                        // Add selected Variable to SignalList
                        SignalList.Add(var);
                        MessageText.Text = CDA.Properties.Resources.Message_Variable_Added;

                        // restart cycle watching
                        m_CommComponent.GetValuesVariablesFromSignalListARE(new List<IVariable>(SignalList));
                        }
                    else
                        { // communication process stopped
                        // Add selected Variable to SignalList
                        if (!m_CommComponent.AddVariableToSignalList(var))
                            {
                            // not possible to add the variable
                            MessageText.Text = CDA.Properties.Resources.Message_Variable_Not_Resolved;
                            return;
                            }
                        // adding the variable in the VarWatchList is OK
                        SignalList.Add(var);
                        MessageText.Text = CDA.Properties.Resources.Message_Variable_Added;   
                        }
                    } 
                }
            }

        static void OnTimedEvent(Object source, ElapsedEventArgs e)
            {  
            }


        /// <summary>
        /// Start signal process
        /// </summary>
        void NeuStart()
            {
            if (SignalList != null)
                {
                    //init plotter
                _wpfControl.InitializeForPlot();
                IsOnline = true;
                }  

            }

        /// <summary>
        /// Handler Callback for updated values of signals
        /// </summary>
        void m_CommComponent_SendIVariableListWithValues(object sender, MessageEventListArgs arg)
        {
            // The latest list is kept for the save thread, which writes whatever reference is
            // here.
            _SignalListWithValues = arg.VarList;

                //plot values
            foreach (IVariable var in _SignalListWithValues) {
                _wpfControl.DisplayValue(var);
                }

            // The event is only set while saving, so an idle save thread is not woken by old
            // values.
            if (IsSaving)
                // data storage is activated
                m_SyncEvent.Set();  //indique qu'une nouvelle valeur est disponible pour la sauegarde
        }

            private void StopButton_Click(object sender, RoutedEventArgs e)
            {
                // stop the cycle of values watching
                if (m_CommComponent != null)
                    m_CommComponent.Stop();
                // IsOnline goes false before IsSaving, so the save loop ends after communication
                // is marked stopped.
                IsOnline = false;
                IsSaving = false;
            }

            private void Resize_Click(object sender, RoutedEventArgs e)
            {
                _wpfControl.AutoscaleCommand();
            }

        private void VariableListHideButton_Click(object sender, RoutedEventArgs e)
        {
            tabControl1.Visibility = Visibility.Collapsed;
            Row.MinHeight = 0;
        }

        private void VariableListShowButton_Click(object sender, RoutedEventArgs e)
        {
            tabControl1.Visibility = Visibility.Visible;
            // Restores the minimum height that hiding set to 0.
            Row.MinHeight = 150;
        }

        private void ClearChart_Click(object sender, RoutedEventArgs e)
        {
            _wpfControl.InitializeForPlot();  //clear plotter via new init
        }

        private void TreeViewItem_DoubleClick(object sender, MouseButtonEventArgs args)
         {
            TreeViewItem tvitem;
            // A node whose path is not a full InstancePath, such as an intermediate one, matches
            // no variable and adds nothing.
            if (sender is TreeViewItem)
                {
                // determine the node which send the message (in a datatemplate)
                tvitem = sender as TreeViewItem;
                // determine variable's instancepath corresponding to the selected node
                string instancePath = VariablePathDetermine(tvitem);
                // add the variable in the signal list (if not already added)
                AddWatchVariable(instancePath);
                   }
        }


        private void TreeViewItem_PreviewKeyDown(object sender, KeyEventArgs args)
        {
            if (Key.Return != args.Key) return;

            if (sender is TreeViewItem)
                {
                TreeViewItem tvitem = sender as TreeViewItem;
                string instancePath = VariablePathDetermine(tvitem);
                AddWatchVariable(instancePath);
                }
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
                // start data storage into file
            m_DataStore = new DataStore();
            // A new DataStore per save. If SaveFile returns false, no thread is started.
            if (m_DataStore != null)
            {   
                    //open file
                if (m_DataStore.SaveFile())
                {
                    // Set before the thread starts, or the loop in SaveDataList would exit at
                    // once.
                    IsSaving = true;
                    MessageText.Text = CDA.Properties.Resources.Message_Data_Stored;     
                      //launch thread saving
                    Thread saveDataThread = new Thread(SaveDataList);
                    saveDataThread.Start();
                }
                else
                    MessageText.Text = CDA.Properties.Resources.Message_Data_Not_Stored;
            }
        }

        private void SaveDataList()
        {
                //write header on first place
                CsvRow csvHeader = new CsvRow();    

                // Each signal gets a "Time" column followed by its name, so 3 signals give 6
                // header cells. The header reflects SignalList when saving starts.
                foreach (IVariable varTmp in SignalList) {
                    csvHeader.Add("Time");
                    csvHeader.Add(varTmp.Name); 
                }

                m_DataStore.SaveHeader(csvHeader);


                // Each pass waits twice on the auto-reset event: up to the update interval before
                // writing, then up to 10 s afterwards. A single Set releases only one of those
                // waits. After IsSaving is cleared, the loop exits within those waits.
                while (IsSaving) {

                    //write new values lines
                    if (m_DataStore != null && _SignalListWithValues != null) 
                        {
                        // With 200 ms the row is written after at most 200 ms, whether or not new
                        // values arrived.
                        m_SyncEvent.WaitOne(new TimeSpan(0,0,0,0,_updateInterval));
                        // save the data
                        m_DataStore.SaveData(_SignalListWithValues); 
                        }                
                    
                        //attend 10 secondes avant récupère une nouvelle valeur à sauvegarder
                        //if event, m_SyncEvent.Set() then directly switch to following instructions
                    m_SyncEvent.WaitOne(new TimeSpan(0,0,10)); 
                    }

                // Runs on the save thread after the loop ends, so the file is closed here and not
                // in the stop handlers.
                m_DataStore.StopSave();
        }

        /// <summary>
        /// Only clears the flag. The save thread finishes its current waits and then calls
        /// StopSave.
        /// </summary>
        private void StopSaveButton_Click(object sender, RoutedEventArgs e)
        {
            // stock file saving attempt
            IsSaving = false;
            
                MessageText.Text = CDA.Properties.Resources.Message_Data_No_Longer_Stored;
            }

        private void ChangeTimeSpanButton_Click(object sender, RoutedEventArgs e)
        {
            _wpfControl.ChangeTimeSpanCommand();
        }

        private void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // The first click focuses and is swallowed, so the caret placement does not undo the
            // select-all from SelectText.
            if (textBox != null && !textBox.IsKeyboardFocusWithin)
            {
                // If the text box is not yet focused, give it the focus and
                // stop further processing of this click event.
                e.Handled = true;
                textBox.Focus();
            }
        }

        private void SelectText(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null)

                textBox.SelectAll();
        }

        private void inputBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Pushes the text on Enter, running Validator, so the interval only changes to a
                // value in 5..1000.
                TextBoxUpdateInterval.GetBindingExpression(TextBox.TextProperty).UpdateSource();
                if (!Validation.GetHasError(TextBoxUpdateInterval))
                {
                    // Moves focus off the text box so the next click selects its text again.
                    Keyboard.Focus(this);
                    MessageText.Text = CDA.Properties.Resources.Message_Interval_Updated;
                }
            }
        }
        // Validation Error
        private void Window_Error(object sender, ValidationErrorEventArgs e)
        {
            // Every validation error that reaches the window shows the interval message.
            MessageText.Text = CDA.Properties.Resources.Message_Interval_Invalid;
        }
        // Color change
        private void ComboBoxColor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
                // lets set the information back to he graphs themseleves.
            IVariable selectedVariable = SignallistGrid.SelectedItem as IVariable;
            if (selectedVariable != null)
            {
                // The variable's Color is passed to the plotter as it currently stands.
                _wpfControl.SetColor(selectedVariable, selectedVariable.Color);
            }
        }
    }

}
