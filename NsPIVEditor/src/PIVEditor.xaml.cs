/*
 * Hosts an editable grid of I/O variables that ties IEC-side names and types to OPC or CANopen
 * addresses and bus types, and reads and writes them in an XML file. LoadXMLfile fills the IEC
 * type and connection type column choices, the per-network bus type lists and a
 * bus-type-to-IEC-type map, then appends the file's variables to ListOfIoVariables; SaveAsXMLfile
 * rewrites the Info_Variables section of an existing file from that list. Tags arrive from outside
 * through SetTagNetworkType followed by AddOpcTag or AssignToOpcTag, and the network type falls
 * back to OPC after each of those calls. Grid edits, key presses and check boxes mark the document
 * modified through SetModified, and a short timer checks a just-edited name for validity and
 * uniqueness once the edit has been written. Sorting reorders the list itself and then clears the
 * grid's own sort state on a timer.
 */
namespace NsPIVEditor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Threading;
    using System.Xml;

    /// <summary>
    /// Interaction logic for PIVEditor.xaml
    /// </summary>
    public partial class PIVEditor : UserControl
    {
        /// <summary>
        /// The same grid as IoVarDataGrid, assigned in the constructor; the code uses both names
        /// for it.
        /// </summary>
        private DataGrid dataGrid;
        private DispatcherTimer timer;
        private DispatcherTimer timer2;
        /// <summary>
        /// Delays name validation by 500 ms after a cell edit ends; its Tag carries the edited row
        /// item from DataGrid_CellEditEnding to Timer3_Tick.
        /// </summary>
        private DispatcherTimer timer3;
        /// <summary>
        /// Set when a context menu opens so the next keyboard-focus loss does not force a row
        /// commit; the focus-loss handler clears it again.
        /// </summary>
        private bool contextMenuOpening = false;
        /// <summary>
        /// Unsaved-changes flag: set through SetModified, cleared by a successful save or by
        /// ResetModified.
        /// </summary>
        private bool isModified;
        /// <summary>
        /// Bus type names read from the CANopen network entry of the loaded file. LoadXMLfile
        /// clears and refills this same instance instead of replacing it, so every variable whose
        /// ListOfBusTypes points here sees the new contents.
        /// </summary>
        private List<String> listOfAllCANopentypes;
        /// <summary>
        /// Bus type names from every network entry whose name is not CANopen; shared with the
        /// variables in the same way as the CANopen list.
        /// </summary>
        private List<String> listOfAllOPCtypes;
        /// <summary>
        /// Element and attribute names used by LoadXMLfile and SaveAsXMLfile; xmlValueCANopen and
        /// xmlValueOPC serve both as element names and as ConnType values.
        /// </summary>
        private const String xmlTagSupport_IEC_Types = "Support_IEC_Types";
        private const String xmlTagIECType_Name = "Name";
        private const String xmlTagBusSupport = "BusSupport";
        private const String xmlTagBus_Name = "Name";        
        private const String xmlTagDatatypes_Type = "Type";
        private const String xmlTagInfo_Variables = "Info_Variables";
        private const String xmlTagVariable = "Variable";
        private const String xmlTagVariableID = "id";
        private const String xmlTagOPC_Name = "OPC_Name";
        private const String xmlTagOPC_Type = "OPC_Type";
        private const String xmlTagOPC_RW = "OPC_RW";
        private const String xmlTagOPC_Comment = "OPC_Comment";
        private const String xmlTagNewTool = "NewTool";
        private const String xmlTagNewTool_Tool = "Tool";
        private const String xmlTagNewTool_Name = "Name";
        private const String xmlTagNewTool_Type = "Type";
        private const String xmlValueCANopen = "CANopen";
        private const String xmlValueOPC = "OPC";
        /// <summary>
        /// Namespace given to every element SaveAsXMLfile creates, and bound to the piv prefix for
        /// the IECType lookup in LoadXMLfile.
        /// </summary>
        private const String XML_NAMESPACE = "http://www.plcopen.org/xml/Modale.xsd";
        private const String xmlTagServer = "Server";


        /// <summary>
        /// Raised with the new flag value and the path given to Init whenever SetModified or
        /// ResetModified runs.
        /// </summary>
        public delegate void ModifiedChangedHandler(bool value, string filePath);
        public event ModifiedChangedHandler ModifiedChanged;

        public delegate void VariableNameChangedHandler(string oldName, string newName);
        public event VariableNameChangedHandler VariableNameChanged;

        /// <summary>
        /// Path stored by Init and passed out with ModifiedChanged; it is not used to load or save.
        /// </summary>
        private string filePath = String.Empty;
        /// <summary>
        /// A new timer is created for each sort; it clears the grid's own sort state after the
        /// reordered list has been displayed.
        /// </summary>
        private DispatcherTimer sortingTimer;
        /// <summary>
        /// Column clicked last; sortingTimer_Tick keeps its (A)/(D) header suffix and strips the
        /// suffix from all other columns.
        /// </summary>
        private DataGridColumn sortColumn;
        /// <summary>
        /// Network type applied by the next AddOpcTag or AssignToOpcTag. A successful call of
        /// either resets it to OPC, so a SetTagNetworkType call affects only one tag.
        /// </summary>
        private String sNetworkType = "OPC";
        /// <summary>
        /// Maps a bus type name to the IEC type name it refers to in the file. Entries persist
        /// across loads, and the first mapping seen for a bus type is kept. AddOpcTag uses it to
        /// fill in the IEC type of a new tag.
        /// </summary>
        private Dictionary<String, String> dictBustype2IECType = new Dictionary<String, String>();

        public delegate void AppendOutputTextHandler(string text);
        public event AppendOutputTextHandler AppendOutputText;

        /// <summary>
        /// Cache key for allLines: GetVariableNameByIndex reads a POE file again only when a
        /// different path is asked for.
        /// </summary>
        private string lastPoeFile = String.Empty;
        /// <summary>
        /// Lines of the POE file named by lastPoeFile.
        /// </summary>
        private String[] allLines = { "" };

        /// <summary>
        /// Konstruktor
        /// </summary>
        public PIVEditor()
        {
            this.InitializeComponent();

            // Points CultureResources at the resource provider declared in the control's
            // resources, then switches the UI culture to en-US.
            CultureResources.ResourceProvider =
                (ObjectDataProvider)this.FindResource("Resources");

            CultureResources.ChangeCulture(new CultureInfo("en-US"));

            this.dataGrid = this.IoVarDataGrid;

            // ListOfIoVariables has a null default, so it must be created before any load or grid
            // handler uses it.
            this.ListOfIoVariables = new IoVariablesList();
            this.ListOfIoVariables.Clear();

            listOfAllCANopentypes = new List<string>();
            listOfAllOPCtypes = new List<string>();

            this.timer2 = new DispatcherTimer();
            this.timer2.Interval = new TimeSpan(0, 0, 20);
            this.timer2.Tick += this.Timer2_Tick;

            // 500 ms delay for name feedback; it is started only from DataGrid_CellEditEnding and
            // stopped by its own first tick, so it acts as a one-shot timer.
            this.timer3 = new DispatcherTimer();
            this.timer3.Interval = new TimeSpan(0, 0, 0, 0, 500);
            this.timer3.Tick += this.Timer3_Tick;
        }

        public bool IsModified
        {
            get { return isModified; }
        }

        /// <summary>
        /// Reads the type catalogues and the variables from the file at path and appends the
        /// variables to ListOfIoVariables; the list is not cleared here. Any exception, such as a
        /// missing file or a node without an expected child or attribute, makes it return false
        /// before the grid, the buttons and IsReadOnly are updated. On success, readOnly decides
        /// whether the grid can be edited and whether the add and delete buttons are enabled.
        /// </summary>
        public bool LoadXMLfile(String path, bool readOnly)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(path);

                List<String> supportedIECTypes = new List<String>();
                supportedIECTypes.Clear();
                XmlNodeList xmlIECTypes = xmlDoc.GetElementsByTagName(xmlTagSupport_IEC_Types);
                if (xmlIECTypes != null)
                {
                    // Only the first Support_IEC_Types element is read; each child's Name
                    // attribute becomes a choice in the IEC type column, and children without it
                    // are skipped. A file without this element makes the cast yield null, and the
                    // load then fails.
                    foreach (XmlNode xmlIdentifier in ((XmlElement)xmlIECTypes[0]).ChildNodes)
                    {
                        XmlAttribute nameAttrib = xmlIdentifier.Attributes[xmlTagIECType_Name];
                        if (nameAttrib != null)
                        {
                            supportedIECTypes.Add(nameAttrib.Value);
                        }
                    }
                }
                this.DataGridIECTypeColumn.ItemsSource = supportedIECTypes;

                List<String> networktypes = new List<String>();
                networktypes.Clear();
                listOfAllCANopentypes.Clear();
                listOfAllOPCtypes.Clear();
                XmlNodeList networks = xmlDoc.GetElementsByTagName(xmlTagBusSupport);
                if (networks != null)
                {
                    // Each child of the first BusSupport element is one network. Its Name becomes
                    // a connection type choice, and the Type attributes of its own children become
                    // bus types: in the CANopen list when the name is CANopen in any case,
                    // otherwise in the OPC list. For example, networks named OPC and Other would
                    // both feed listOfAllOPCtypes.
                    foreach (XmlNode network in ((XmlElement)networks[0]).ChildNodes)
                    {
                        XmlAttribute networkTypeAttrib = network.Attributes[xmlTagBus_Name];
                        if (networkTypeAttrib != null)
                        {
                            networktypes.Add(networkTypeAttrib.Value);
                            List<String> itemlist;
                            if (String.Equals(networkTypeAttrib.Value, xmlValueCANopen, StringComparison.CurrentCultureIgnoreCase))
                            {
                                itemlist = listOfAllCANopentypes;
                            }
                            else
                            {
                                itemlist = listOfAllOPCtypes;
                            }
                            foreach (XmlNode datatypes in network.ChildNodes)
                            {
                                XmlAttribute datatypeAttrib = datatypes.Attributes[xmlTagDatatypes_Type];
                                if (datatypeAttrib != null)
                                {
                                    itemlist.Add(datatypeAttrib.Value);

                                    // Hitta sambandet mellan POU-typen och IEC-typen och lagra i en hashlist
                                    XmlNamespaceManager manager = new XmlNamespaceManager(xmlDoc.NameTable);
                                    manager.AddNamespace("piv", XML_NAMESPACE);
                                    // The datatype's first child carries ID_ref, the id of an
                                    // IECType element anywhere in the document, and that element's
                                    // Name is the IEC type for this bus type. For a Type INT16
                                    // whose child has ID_ref 3, the lookup //piv:IECType[@id='3']
                                    // supplies the name. A missing child, attribute or matching
                                    // element throws and fails the whole load.
                                    String IEC_Type_ID = datatypes.ChildNodes[0].Attributes["ID_ref"].Value;
                                    String IEC_Type_Name = xmlDoc.SelectSingleNode(string.Format("//piv:IECType[@id='{0}']", IEC_Type_ID), manager).Attributes["Name"].Value;
                                    // Adds the Key only if it does not already exist
                                    if (!dictBustype2IECType.ContainsKey(datatypeAttrib.Value))
                                        dictBustype2IECType.Add(datatypeAttrib.Value, IEC_Type_Name);
                                }
                            }
                        }
                    }
                    this.DataGridConnTypeColumn.ItemsSource = networktypes;
                }

                XmlNodeList infovariables = xmlDoc.GetElementsByTagName(xmlTagInfo_Variables);
                if (infovariables != null)
                {
                    XmlElement infoNode = (XmlElement)infovariables[0];
                    if (infoNode != null)
                    {
                        // Each Variable child yields one row. The name of the variable's first
                        // child element is taken as the connection type, so an OPC or CANopen
                        // element supplies those values directly.
                        foreach (XmlNode variable in infoNode.ChildNodes)
                        {
                            IoVariable element = new IoVariable();
                            
                            // A variable without children is still added, as a row with default
                            // values.
                            if (variable.ChildNodes != null && variable.ChildNodes.Count > 0)
                            {
                                XmlNode child1 = variable.ChildNodes[0];
                                element.ConnType = child1.Name;
                                // The row's bus type choices follow its connection type: CANopen
                                // in any case gets the CANopen list, and anything else gets the
                                // OPC list.
                                if (String.Equals(element.ConnType, xmlValueCANopen, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    element.ListOfBusTypes = listOfAllCANopentypes;
                                }
                                else
                                {
                                    element.ListOfBusTypes = listOfAllOPCtypes;
                                }

                                XmlAttribute commentAttrib = child1.Attributes[xmlTagOPC_Comment];
                                if (commentAttrib != null)
                                {
                                    element.Comment = commentAttrib.Value;
                                }

                                XmlAttribute nameAttrib = child1.Attributes[xmlTagOPC_Name];
                                if (nameAttrib != null)
                                {
                                    element.Address = nameAttrib.Value;
                                }

                                XmlAttribute oPC_TypeAttrib = child1.Attributes[xmlTagOPC_Type];
                                if (oPC_TypeAttrib != null)
                                {
                                    element.BusType = oPC_TypeAttrib.Value;
                                }

                                XmlAttribute oPC_RWAttrib = child1.Attributes[xmlTagOPC_RW];
                                if (oPC_RWAttrib != null)
                                {
                                    // Only the text R/O, ignoring case, marks the variable
                                    // read-only; any other value, such as R/W, leaves it
                                    // read/write. Without the attribute, IsRO keeps its default.
                                    element.IsRO = String.Equals(oPC_RWAttrib.Value, "R/O", StringComparison.CurrentCultureIgnoreCase);
                                }

                                if (child1.ChildNodes != null && child1.ChildNodes.Count > 0)
                                {
                                    // The first child of the connection element is the NewTool
                                    // element, which holds the IEC-side variable name and type.
                                    XmlNode child2 = child1.ChildNodes[0];

                                    XmlAttribute variableNameAttrib = child2.Attributes[xmlTagNewTool_Name];
                                    if (variableNameAttrib != null)
                                        element.Name = variableNameAttrib.Value;

                                    XmlAttribute typeAttrib = child2.Attributes[xmlTagNewTool_Type];
                                    if (typeAttrib != null)
                                        element.IECType = typeAttrib.Value;
                                }
                            }
                            this.ListOfIoVariables.Add(element);
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            // Redraws the grid with the appended rows; readOnly then locks or unlocks editing and
            // both buttons together.
            IoVarDataGrid.Items.Refresh();
            IoVarDataGrid.IsReadOnly = readOnly;
            DelGlbVar.IsEnabled = !readOnly;
            AddGlbVar.IsEnabled = !readOnly;
            this.IsReadOnly = readOnly;

            return true;
        }

        /// <summary>
        /// Rewrites only the Info_Variables section of the existing file at path from
        /// ListOfIoVariables and updates the Name_Server attribute of the first Server element; the
        /// rest of the file is kept as loaded. The file must exist and contain a Server element
        /// with a Name_Server attribute, otherwise an exception makes it return false.
        /// </summary>
        public bool SaveAsXMLfile(String path)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(path);

                XmlNodeList infovariables = xmlDoc.GetElementsByTagName(xmlTagInfo_Variables);
                if (infovariables != null)
                {
                    XmlElement infoNode = (XmlElement)infovariables[0];
                    if (infoNode != null)
                    {
                        if (infoNode.HasChildNodes)
                        {
                            // RemoveAll drops the old variables and also any attributes of
                            // Info_Variables before the list is written back.
                            infoNode.RemoveAll();
                        }
                        List<String> fnlist = new List<String>();
                        // Ids are written as 1, 2, 3 and so on in list order, so they follow the
                        // current sort rather than the ids read at load time.
                        int variableID = 0;
                        foreach (IoVariable variable in ListOfIoVariables)
                        {
                            // Variable
                            XmlElement varNode = xmlDoc.CreateElement(xmlTagVariable, XML_NAMESPACE);
                            variableID++;
                            varNode.SetAttribute(xmlTagVariableID, variableID.ToString());
                            infoNode.AppendChild(varNode);

                            // OPC/CANopen
                            XmlElement t_opcNode;
                            // The comparison is case-sensitive here, unlike the load path: only a
                            // ConnType of exactly CANopen produces a CANopen element, and every
                            // other value is saved as OPC.
                            if (variable.ConnType.Equals(xmlValueCANopen))
                            {
                                t_opcNode = xmlDoc.CreateElement(xmlValueCANopen, XML_NAMESPACE);
                            }
                            else
                            {
                                t_opcNode = xmlDoc.CreateElement(xmlValueOPC, XML_NAMESPACE);
                                if (0 <= variable.Address.IndexOf('\\'))
                                {
                                    // OPC addresses are expected in the form "prefix\rest"; the
                                    // part before the first backslash is collected once per
                                    // distinct value into the server name list. An address with no
                                    // backslash adds no prefix to the list.
                                    String fn = variable.Address.Substring(0, variable.Address.IndexOf('\\'));
                                    if (!fnlist.Contains(fn))
                                        fnlist.Add(fn);
                                }
                            }
                            t_opcNode.SetAttribute(xmlTagOPC_Name, variable.Address);
                            t_opcNode.SetAttribute(xmlTagOPC_Type, variable.BusType);
                            if (variable.IsRO)
                            {
                                t_opcNode.SetAttribute(xmlTagOPC_RW, "R/O");
                            }
                            else
                            {
                                t_opcNode.SetAttribute(xmlTagOPC_RW, "R/W");
                            }
                            t_opcNode.SetAttribute(xmlTagOPC_Comment, variable.Comment);
                            varNode.AppendChild(t_opcNode);

                            // NewTool
                            XmlElement t_newtool = xmlDoc.CreateElement(xmlTagNewTool, XML_NAMESPACE);
                            // Every NewTool element gets the same fixed Tool value; Name and Type
                            // carry the IEC-side variable name and type.
                            t_newtool.SetAttribute(xmlTagNewTool_Tool, "OpenPCS");
                            t_newtool.SetAttribute(xmlTagNewTool_Name, variable.Name);
                            t_newtool.SetAttribute(xmlTagNewTool_Type, variable.IECType);
                            // NewTool is nested inside the connection element, which is the
                            // structure LoadXMLfile reads back.
                            t_opcNode.AppendChild(t_newtool);
                        }
                        XmlNode xmlServer = xmlDoc.GetElementsByTagName(xmlTagServer)[0];
                        // Distinct OPC address prefixes are joined with semicolons in first-seen
                        // order; addresses SrvA\x, SrvB\y and SrvA\z give SrvA;SrvB.
                        xmlServer.Attributes["Name_Server"].Value = System.String.Join(";", fnlist);
                        xmlDoc.Save(path);
                        // Clears the flag without raising ModifiedChanged, unlike ResetModified.
                        isModified = false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True when the list reports itself invalid; AddGlbVar_Click refuses to add a row while
        /// this holds.
        /// </summary>
        public bool HasValidationError
        {
            get { return !ListOfIoVariables.IsValid; }
        }

        /// <summary>
        /// Builds a plain-text listing with one block per variable, numbered from 1. The fields
        /// come in the order connection type, name, IEC type, address, bus type, access and
        /// comment, and each block ends with a dashed separator line. For example, a read-only OPC
        /// variable Temp of type INT at Srv\Temp with bus type WORD gives 'Variable 1: OPC ; Temp ;
        /// INT ; Srv\Temp ; WORD ; R/O ; ' followed by its comment. An empty list gives an empty
        /// result.
        /// </summary>
        public string GetPrintOutputString()
        {
            String outputString = "";

            int cnt = 1;
            foreach (IoVariable variable in ListOfIoVariables)
            {
                string tmp = "";
                tmp = "Variable " + cnt.ToString() + ": ";
                tmp += variable.ConnType + " ; ";
                tmp += variable.Name + " ; ";
                tmp += variable.IECType + " ; ";
                tmp += variable.Address + " ; ";
                tmp += variable.BusType + " ; ";
                if (variable.IsRO)
                {
                    tmp += "R/O ; ";
                }
                else
                {
                    tmp += "R/W ; ";
                }
                tmp += variable.Comment + "\n";
                tmp += "- - - - - - - - - - - -\n";
                outputString += tmp;
                cnt++;
            }

            return outputString;
        }

        private void ButtonFeedbackOK_Click(object sender, RoutedEventArgs e)
        {
            // The OK button sits in a DockPanel inside its feedback border.
            ((UIElement)((FrameworkElement)((FrameworkElement)sender).Parent).Parent).Visibility = Visibility.Collapsed;
        }

        // Using a DependencyProperty as the backing store for ListOfIoVariables.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ListOfIoVariablesProperty =
            DependencyProperty.Register("ListOfIoVariables", typeof(IoVariablesList), typeof(PIVEditor), new UIPropertyMetadata(null));

        /// <summary>
        /// The constructor replaces the null default with a new list, which every method here reads
        /// and changes in place.
        /// </summary>
        public IoVariablesList ListOfIoVariables
        {
            get { return (IoVariablesList)GetValue(ListOfIoVariablesProperty); }
            set { SetValue(ListOfIoVariablesProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IsReadOnly.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(PIVEditor), new UIPropertyMetadata(false));

        /// <summary>
        /// Set only by LoadXMLfile on success; DeleteSelectedRows and ROCheckBox_GotFocus consult
        /// it.
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Enables the editor and returns whether it holds unsaved changes.
        /// </summary>
        public bool Init(string filePath, bool readOnly)
        {
            // The path is kept only for ModifiedChanged notifications; the file itself is not read
            // here.
            this.filePath = filePath;
            this.editorDockPanel.IsEnabled = true;
            return isModified;
        }

        /// <summary>
        /// Indexes at or past Count are ignored.
        /// </summary>
        public void SelectVariableByLineIndex(int lineIndex)
        {
            if (lineIndex < this.ListOfIoVariables.Count)
                dataGrid.SelectedIndex = lineIndex;
        }

        /// <summary>
        /// Accepts either a plain variable name or a reference of the form poeFile(a,b,c), where b
        /// is a zero-based index into the POE file's variable lines. For example, main.poe(1,4,0)
        /// reads that file and selects the variable declared in allLines[7]. A name that is not
        /// found, or a POE path that does not exist, leaves the selection unchanged.
        /// </summary>
        public void SelectVariableByName(string name)
        {
            if (name.Contains("("))
            {
                String poeFile = String.Empty;
                String[] t1 = name.Split('(');
                if (0 < t1.Length)
                {
                    poeFile = t1[0];
                }
                if (!File.Exists(poeFile))
                {
                    return;
                }

                int index1 = name.IndexOf('(');
                int index2 = name.IndexOf(')');
                int nameIndex = -1;
                if (index1 < index2)
                {
                    // The substring keeps the closing parenthesis, so main.poe(1,4,0) yields
                    // 1,4,0) and the split gives three parts, of which the middle one is parsed.
                    // With any other number of parts nameIndex stays -1, which
                    // GetVariableNameByIndex turns into allLines[2].
                    String[] indexString = name.Substring(index1 + 1, index2 - index1).Split(',');
                    if (indexString.Length == 3)
                    {
                        if (int.TryParse(indexString[1], out nameIndex) == false)
                        {
                            return;
                        }
                    }
                }
                String findLongName = GetVariableNameByIndex(poeFile, nameIndex);
                IoVariable findVariable = this.ListOfIoVariables.GetVariableByName(findLongName);

                if (findVariable != null)
                {
                    IoVarDataGrid.SelectedItem = findVariable;
                    IoVarDataGrid.ScrollIntoView(IoVarDataGrid.SelectedItem);
                }
            }
            else
            {
                IoVariable findVariable = this.ListOfIoVariables.GetVariableByName(name);
                if (findVariable != null)
                {
                    IoVarDataGrid.SelectedItem = findVariable;
                    IoVarDataGrid.ScrollIntoView(IoVarDataGrid.SelectedItem);
                }
            }
        }

        /// <summary>
        /// Calculating the variable name from POE file. If variable not exists an empty string is returned. Takes 3 from the line because first 2 lines are part of the header
        /// and row 3 is empty.
        /// </summary>
        private string GetVariableNameByIndex(string poeFile, int index)
        {
            // Only a change of path triggers a new read, so changes made on disk to a file that
            // was already read are not seen.
            if (lastPoeFile != poeFile)
            {
                allLines = File.ReadAllLines(poeFile);
                lastPoeFile = poeFile;
            }

            // Index 4 reads allLines[7], and a line 'Speed : INT;' there yields Speed. A line
            // without a colon, or a row past the end of the file, gives an empty string.
            int rowNrInPoeFile = index + 3;

            if (allLines.Length > rowNrInPoeFile)
            {
                String checkLine = allLines[rowNrInPoeFile];
                if (checkLine.Contains(":"))
                {
                    var t1 = checkLine.Split(':');
                    if (0 < t1.Length)
                        return t1[0].Trim();
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Uppdaterar aktuell griedvy. Utikigenom att avbryta pekningen p책 aktuell rad samt uppdatera vyn
        /// </summary>
        public void RefreshItems()
        {
            // Committing first ends any open edit, because Items.Refresh is not allowed while an
            // edit is in progress.
            this.IoVarDataGrid.CommitEdit();
            this.IoVarDataGrid.Items.Refresh();
        }

        /// <summary>
        /// The edit commands pass no target, so WPF routes them to the element with keyboard focus;
        /// the Can methods ask that same element.
        /// </summary>
        public void EditCopy()
        {
            ApplicationCommands.Copy.Execute(null, null);
        }

        public bool CanCopy()
        {
            return ApplicationCommands.Copy.CanExecute(null, null);
        }

        public void EditCut()
        {
            ApplicationCommands.Cut.Execute(null, null);
        }

        public bool CanCut()
        {
            return ApplicationCommands.Cut.CanExecute(null, null);
        }

        public void EditPaste()
        {
            ApplicationCommands.Paste.Execute(null, null);
        }

        public bool CanPaste()
        {
            return ApplicationCommands.Paste.CanExecute(null, null);
        }

        /// <summary>
        /// Function for converting old OPC variant type names to PIV data types
        /// </summary>
        private String GetOldVersionPivDatatype(String sTagType)
        {
            String sPivType = "";

            // Names are matched exactly: VT_I2 becomes INT, VT_UI1 becomes WORD, and an unlisted
            // name such as VT_R8 is returned unchanged.
            if (sTagType.Equals("VT_EMPTY"))
                sPivType = "UNDEFINED";
            else if (sTagType.Equals("VT_BOOL"))
                sPivType = "BIT";
            else if (sTagType.Equals("VT_I1") || sTagType.Equals("VT_I2"))
                sPivType = "INT";
            else if (sTagType.Equals("VT_UI1") || sTagType.Equals("VT_UI2"))
                sPivType = "WORD";
            else if (sTagType.Equals("VT_I4"))
                sPivType = "LONG";
            else if (sTagType.Equals("VT_R4"))
                sPivType = "FLOAT";
            else if (sTagType.Equals("VT_BSTR"))
                sPivType = "STRING";
            else sPivType = sTagType;

            return sPivType;
        }

        /// <summary>
        /// Appends one row for the tag unless a row already has exactly this address; in that case
        /// it returns false and changes nothing. The new row is selected, typed from the tag type
        /// and the bus-type map, named from the address and marked modified, and the pending
        /// network type then goes back to OPC.
        /// </summary>
        public bool AddOpcTag(String sFQTagName, String sTagtype, Boolean fReadonly)
        {
            foreach (IoVariable t1 in this.ListOfIoVariables)
            {
                if (t1.Address.Equals(sFQTagName))
                {
                    return false;
                }
            }

            this.ListOfIoVariables.Add(new IoVariable());
            // The new row is reached through the grid selection, so it also stays selected for the
            // user.
            this.IoVarDataGrid.SelectedItem = this.ListOfIoVariables.Last<IoVariable>();
            IoVariable selectedLastVariable = this.IoVarDataGrid.SelectedItem as IoVariable;
            selectedLastVariable.ConnType = sNetworkType;
            selectedLastVariable.Address = sFQTagName;
            selectedLastVariable.BusType = this.GetOldVersionPivDatatype(sTagtype);
            selectedLastVariable.IsRO = fReadonly;
            selectedLastVariable.ListOfBusTypes = sNetworkType.Equals(xmlValueOPC) ? listOfAllOPCtypes : listOfAllCANopentypes;

            // Assign the corresponding IEC type based on the type chosen by the user
            if (this.dictBustype2IECType.ContainsKey(selectedLastVariable.BusType))
                selectedLastVariable.IECType = this.dictBustype2IECType[selectedLastVariable.BusType];

            String name = "";
            if (sNetworkType.Equals(xmlValueOPC))
            {
                name = sFQTagName.Substring(sFQTagName.LastIndexOf('\\') + 1);
            }
            // CANopen names take the text after the last dot, up to the first parenthesis; for
            // example, Node2.Speed Value(6000) gives Speed Value.
            if (sNetworkType.Equals(xmlValueCANopen))
            {
                name = sFQTagName.Substring(sFQTagName.LastIndexOf('.') + 1);
                name = name.Substring(0, name.IndexOf('('));
            }
            name = name.Replace(' ', '_');
            name = name.Replace('.', '_');
            name = name.Replace('_', '_');

            while (0 <= name.IndexOf("__"))
            {
                name = name.Replace("__", "_");
            }

            selectedLastVariable.Name = name;
            this.SetModified();
            sNetworkType = xmlValueOPC;
            return true;
        }

        /// <summary>
        /// Rebinds the single selected row to the tag: its connection type, address, converted bus
        /// type, access and bus type choices change, while its name and IEC type stay as they were.
        /// With zero or several rows selected it returns false and changes nothing, including the
        /// pending network type.
        /// </summary>
        public bool AssignToOpcTag(String sFQTagName, String sTagtype, Boolean fReadonly)
        {
            if (this.dataGrid.SelectedItems.Count == 1)
            {
                IoVariable selectedVariable = this.IoVarDataGrid.SelectedItem as IoVariable;
                selectedVariable.ConnType = sNetworkType;
                selectedVariable.Address = sFQTagName;
                selectedVariable.BusType = this.GetOldVersionPivDatatype(sTagtype);
                selectedVariable.IsRO = fReadonly;
                selectedVariable.ListOfBusTypes = sNetworkType.Equals(xmlValueOPC) ? listOfAllOPCtypes : listOfAllCANopentypes;
                this.SetModified();
                sNetworkType = xmlValueOPC;
                return true;
            }
            return false;
        }

        public void SetTagNetworkType(String sNetworkType)
        {
            // Sets the connection type for the next AddOpcTag or AssignToOpcTag only.
            this.sNetworkType = sNetworkType;
        }

        /// <summary>
        /// Appends a row through the list's own AddNewIoVar, selects it, makes its first column the
        /// current cell, scrolls it into view and opens it for editing.
        /// </summary>
        private void AddNewRow()
        {
            ListOfIoVariables.AddNewIoVar(this.ListOfIoVariables);
            IoVarDataGrid.Focus();

            IoVarDataGrid.SelectedItem = this.ListOfIoVariables.Last();
            DataGridCellInfo cell = new DataGridCellInfo(IoVarDataGrid.SelectedItem, IoVarDataGrid.Columns[0]);
            IoVarDataGrid.CurrentCell = cell;
            if (null != IoVarDataGrid.SelectedItem) { this.IoVarDataGrid.ScrollIntoView(IoVarDataGrid.SelectedItem); }
            IoVarDataGrid.BeginEdit();
        }

        /// <summary>
        /// Asks once for confirmation when anything is selected, then removes selected rows one at
        /// a time until the selection is empty. The loop relies on each removal dropping that row
        /// from the grid's selection.
        /// </summary>
        private void DeleteSelectedRows()
        {
            if (this.IsReadOnly == true)
            {
                return;
            }

            String msg = Properties.Resources.String_Msg_Confirm_Delete_Var;
            String caption = Properties.Resources.String_Title_Confirm;

            if (this.IoVarDataGrid.SelectedItems.Count > 0)
                if (MessageBox.Show(msg, caption, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return;

            int index = -1;

            while (this.IoVarDataGrid.SelectedItems.Count > 0)
            {
                index = this.IoVarDataGrid.SelectedIndex;

                IoVariable selectedVariable = this.IoVarDataGrid.SelectedItem as IoVariable;

                ListOfIoVariables.Remove(selectedVariable);
            }

            IoVarDataGrid.Focus();
            // index is the SelectedIndex seen before the last removal, so the row that moved into
            // that place is selected, clamped to the new last row. Deleting row 2 of 5 selects the
            // new row 2, deleting row 4 of 5 selects row 3, and deleting everything gives -1 and
            // no selection.
            IoVarDataGrid.SelectedIndex = Math.Min(index, ListOfIoVariables.Count - 1);
            if (null != IoVarDataGrid.SelectedItem)
            {
                DataGridCellInfo cell = new DataGridCellInfo(IoVarDataGrid.SelectedItem, IoVarDataGrid.Columns[0]);
                IoVarDataGrid.CurrentCell = cell;
                IoVarDataGrid.ScrollIntoView(IoVarDataGrid.SelectedItem);
            }

            SetModified();
        }

        /// <summary>
        /// The delegate is copied before the null check, so a handler removed in between cannot
        /// lead to a call on null.
        /// </summary>
        private void HandleModifyVariableName(string oldName, string newName)
        {
            VariableNameChangedHandler handler = VariableNameChanged;

            if (handler != null)
                handler(oldName, newName);
        }

        private void HandleDeleteVariables()
        {
            foreach (Object item in this.IoVarDataGrid.SelectedItems)
            {
                IoVariable selectedVariable = item as IoVariable;
            }
        }

        /// <summary>
        /// Raises ModifiedChanged on every call, even when the flag was already set.
        /// </summary>
        private void SetModified()
        {
            isModified = true;
            if (ModifiedChanged != null)
                ModifiedChanged(true, filePath);
        }

        private void ResetModified()
        {
            isModified = false;
            if (ModifiedChanged != null)
                ModifiedChanged(false, filePath);
        }

        private void OutputText(string text)
        {
            if (AppendOutputText != null)
                AppendOutputText(text);
        }

        /// <summary>
        /// With several rows selected, editing narrows the selection to the last selected item. The
        /// edit is cancelled when the selection is not an IoVariable, for example when nothing is
        /// selected.
        /// </summary>
        private void DataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            if (this.IoVarDataGrid.SelectedItems.Count > 1)
            {
                this.IoVarDataGrid.SelectedItem = this.IoVarDataGrid.SelectedItems[this.IoVarDataGrid.SelectedItems.Count - 1];
            }
            IoVariable variable= this.IoVarDataGrid.SelectedItem as IoVariable;
            if (null == variable)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// CellEditEnding fires before the edited value is written to the item, so name validation
        /// is deferred to Timer3_Tick. Only committed edits mark the document modified, but the
        /// delayed check also runs after cancelled edits.
        /// </summary>
        private void DataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (!(this.IoVarDataGrid.SelectedItem is IoVariable))
            {
                return;
            }
            if (DataGridEditAction.Commit == e.EditAction)
            {
                SetModified();
            }

            this.timer3.Tag = e.Row.Item;
            this.timer3.Start();
        }

        /// <summary>
        /// Commits the whole row so that the chosen connection type reaches the item. It then
        /// points the item's bus type choices at the list for that type and refreshes the grid so
        /// that the bus type column offers them.
        /// </summary>
        private void ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            this.IoVarDataGrid.CommitEdit(DataGridEditingUnit.Row, true);
            var item = this.IoVarDataGrid.SelectedItem as IoVariable;
            if (item != null)
            {
                if (String.Equals(item.ConnType, xmlValueCANopen, StringComparison.CurrentCultureIgnoreCase))
                {
                    item.ListOfBusTypes = listOfAllCANopentypes;
                }
                else
                {
                    item.ListOfBusTypes = listOfAllOPCtypes;
                }
            }
            this.IoVarDataGrid.Items.Refresh();
        }

        /// <summary>
        /// Loaded can fire more than once for the same combo box, so the handler is removed before
        /// it is added, which keeps exactly one subscription.
        /// </summary>
        private void ComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            ((ComboBox)sender).DropDownClosed -= new EventHandler(this.ComboBox_DropDownClosed);
            ((ComboBox)sender).DropDownClosed += new EventHandler(this.ComboBox_DropDownClosed);
        }

        /// <summary>
        /// The check box's Tag holds its row; when several rows are selected, a click narrows the
        /// selection to that row. Every click marks the document modified.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;
            var item = checkBox.Tag as IoVariable;
            if (item != null)
            {
                if (1 < this.IoVarDataGrid.SelectedItems.Count)
                {
                    this.IoVarDataGrid.SelectedItem = item;
                }
            }
            this.SetModified();
        }

        /// <summary>
        /// Event handler for AddGlbVar Button click
        /// </summary>
        private void AddGlbVar_Click(object sender, RoutedEventArgs e)
        {
            // Adding is refused while the list reports a validation error, and a message box tells
            // the user why.
            if (this.HasValidationError)
            {
                String msg3 = Properties.Resources.String_Msg_Validation_Error_In_VarList;
                String caption3 = Properties.Resources.String_Title_Action_Not_Allowed;
                MessageBox.Show(
                    msg3,
                    caption3,
                    MessageBoxButton.OK,
                    MessageBoxImage.Exclamation);
                return;
            }

            AddNewRow();
            this.SetModified();
        }

        /// <summary>
        /// Event handler for DelGlbVar Button click
        /// </summary>
        private void DelGlbVar_Click(object sender, RoutedEventArgs e)
        {
            DeleteSelectedRows();
        }

        /// <summary>
        /// Handles keys on key-up. Insert outside a text box adds a row, Delete inside a text box
        /// edits its text by hand, Delete elsewhere deletes the selected rows, and A outside a text
        /// box selects all rows when Control is held. The click handlers are called with null
        /// sender and arguments, which they do not use.
        /// </summary>
        private void UserControl_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (!(e.OriginalSource is TextBox))
            {
                if (e.Key == Key.Insert)
                {
                    AddGlbVar_Click(null, null);
                    e.Handled = true;
                    return;
                }

            }
            if (e.Key == Key.Delete)
            {
                // Delete inside a text box is applied here because IoVarDataGrid_PreviewKeyDown
                // suppresses it on key-down. A selection is cut out and the caret placed at its
                // start, so abcd with bc selected gives ad with the caret after a. Without a
                // selection the character after the caret is removed, so abcd with the caret after
                // a gives acd, and a caret at the end changes nothing.
                if (e.OriginalSource is TextBox)
                {
                    TextBox tmptextBox = (TextBox)e.OriginalSource;
                    if (tmptextBox.SelectionLength > 0)
                    {
                        int start = tmptextBox.SelectionStart;
                        tmptextBox.Text = tmptextBox.Text.Substring(0, tmptextBox.SelectionStart) + tmptextBox.Text.Substring(tmptextBox.SelectionStart + tmptextBox.SelectionLength);
                        tmptextBox.Select(start, 0);
                    }
                    else
                    {
                        int start = tmptextBox.SelectionStart;
                        if (start < tmptextBox.Text.Length)
                        {
                            tmptextBox.Text = tmptextBox.Text.Substring(0, tmptextBox.SelectionStart) + tmptextBox.Text.Substring(tmptextBox.SelectionStart + 1);
                            tmptextBox.Select(start, 0);
                        }
                    }
                    return;
                }
                else
                {
                    DelGlbVar_Click(null, null);
                    e.Handled = true;
                    return;
                }
            }
            if (!(e.OriginalSource is TextBox))
            {
                if (e.Key == Key.A)
                {
                    if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                    {
                        IoVarDataGrid.SelectAll();
                    }
                    // A is marked handled outside text boxes even when Control is not held.
                    e.Handled = true;
                    return;
                }
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
        }

        private void Timer2_Tick(object sender, EventArgs e)
        {
        }

        private void Timer3_Tick(object sender, EventArgs e)
        {
            timer3.Stop();
            // The edit is committed to the variable by now; show the feedback for its name.
            IoVariable variable = (IoVariable)timer3.Tag;
            // The invalid-identifier feedback takes precedence, because uniqueness is checked only
            // for a name that is a valid identifier. The feedback panels stay visible until their
            // OK button collapses them; a later valid edit does not hide them.
            if (!IoVariablesList.IsValidIECIdentifier(variable.Name))
                feedback_invalidIdentifier.Visibility = Visibility.Visible;
            else if (!ListOfIoVariables.IsUniqueIdentifier(variable.Name, variable))
                feedback_ambiguousIdentifier.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// This is needed to commit variable name changes and update the linked list
        /// when changing split view mode.
        /// </summary>
        private void UserControl_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Focus loss while the mouse is outside the control commits the open row. The loss
            // caused by a context menu opening is skipped once, and the flag is cleared in every
            // case.
            if (!this.IsMouseOver && !contextMenuOpening)
            {
                this.IoVarDataGrid.CommitEdit(DataGridEditingUnit.Row, true);
            }
            contextMenuOpening = false;
        }

        private void UserControl_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            contextMenuOpening = true;
        }

        void Variable_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void Variable_ConnectionTypeChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Method for removing variables with the same name as the given variable.
        /// </summary>
        private void RemoveNode(IoVariable variable)
        {
            for (int i = 0; i < ListOfIoVariables.Count; i++)
            {
                IoVariable tmpVariable = ListOfIoVariables[i];
                if (tmpVariable.Name == variable.Name)
                    ListOfIoVariables.Remove(tmpVariable);
            }
        }

        private void IoVarDataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Every key pressed in the grid first opens the current cell for editing.
            IoVarDataGrid.BeginEdit();
            // Delete in a cell text box is applied by hand on key-up only, so the text box must
            // not apply it on key-down as well.
            if (e.Key == Key.Delete && e.OriginalSource is TextBox)
                e.Handled = true;
        }

        private void IoVarDataGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Sorts by reordering ListOfIoVariables itself and tracks the direction through an (A) or
        /// (D) suffix on the clicked column's header. A header without a suffix, or with (D), sorts
        /// ascending, and (A) sorts descending. For example, clicking Name the first time shows
        /// Name(A), and clicking it again shows Name(D).
        /// </summary>
        private void IoVarDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            sortColumn = e.Column;
            // SortMemberPath selects the key; RO sorts by IsRO, so rows with false come first when
            // ascending.
            String dataMemberStr = e.Column.SortMemberPath;
            String colHeader = e.Column.Header.ToString();
            bool asc = colHeader.Contains("(D)");
            if (!colHeader.Contains("("))
            {
                asc = true;
            }
            else
            {
                colHeader = colHeader.Replace("(A)", "").Replace("(D)", "");
            }
            List<IoVariable> sorted = new List<IoVariable>();
            switch (dataMemberStr)
            {
                case "ConnType":
                    if (asc)
                        sorted = ListOfIoVariables
                            .OrderBy(s => s.ConnType)
                            .ToList();
                    else
                        sorted = ListOfIoVariables
                            .OrderByDescending(s => s.ConnType)
                            .ToList();
                    break;
                case "Name":
                    if (asc)
                        sorted = ListOfIoVariables
                            .OrderBy(s => s.Name)
                            .ToList();
                    else
                        sorted = ListOfIoVariables
                            .OrderByDescending(s => s.Name)
                            .ToList();
                    break;
                case "IECType":
                    if (asc)
                        sorted = ListOfIoVariables
                            .OrderBy(s => s.IECType)
                            .ToList();
                    else
                        sorted = ListOfIoVariables
                            .OrderByDescending(s => s.IECType)
                            .ToList();
                    break;
                case "Address":
                    if (asc)
                        sorted = ListOfIoVariables
                            .OrderBy(s => s.Address)
                            .ToList();
                    else
                        sorted = ListOfIoVariables
                            .OrderByDescending(s => s.Address)
                            .ToList();
                    break;

                case "BusType":
                    if (asc)
                        sorted = ListOfIoVariables
                            .OrderBy(s => s.BusType)
                            .ToList();
                    else
                        sorted = ListOfIoVariables
                            .OrderByDescending(s => s.BusType)
                            .ToList();
                    break;

                case "RO":
                    if (asc)
                        sorted = ListOfIoVariables
                            .OrderBy(s => s.IsRO)
                            .ToList();
                    else
                        sorted = ListOfIoVariables
                            .OrderByDescending(s => s.IsRO)
                            .ToList();
                    break;

                case "Comment":
                    if (asc)
                        sorted = ListOfIoVariables
                            .OrderBy(s => s.Comment)
                            .ToList();
                    else
                        sorted = ListOfIoVariables
                            .OrderByDescending(s => s.Comment)
                            .ToList();
                    break;
            }
            if (asc)
            {
                e.Column.Header = String.Format("{0}(A)", colHeader);
            }
            else
            {
                e.Column.Header = String.Format("{0}(D)", colHeader);
            }

            // The list is refilled in place rather than replaced, so everything holding
            // ListOfIoVariables keeps working with the same instance.
            ListOfIoVariables.Clear();

            foreach (IoVariable variable in sorted)
            {
                ListOfIoVariables.Add(variable);
            }

            // The event is not marked handled, so the grid also applies its own sort. This timer
            // clears that sort state 100 ms later, so the order set here is the one that stays
            // visible.
            sortingTimer = new DispatcherTimer();
            sortingTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            sortingTimer.Tick += sortingTimer_Tick;
            sortingTimer.Start();
        }

        /// <summary>
        /// Clears the view's sort descriptions and every column's sort arrow, and strips the
        /// direction suffix from every header except that of the column just sorted, so only that
        /// column shows (A) or (D). The timer stops after one tick.
        /// </summary>
        private void sortingTimer_Tick(object sender, EventArgs e)
        {
            ICollectionView view = CollectionViewSource.GetDefaultView(this.IoVarDataGrid.ItemsSource);
            if (null != view && null != view.SortDescriptions)
            {
                view.SortDescriptions.Clear();
                foreach (DataGridColumn col in this.IoVarDataGrid.Columns)
                {
                    if (col != sortColumn)
                    {
                        col.Header = col.Header.ToString().Replace("(A)", "").Replace("(D)", "");
                    }
                    col.SortDirection = null;
                }
            }
            this.sortingTimer.Stop();
        }

        private void ROCheckBox_Click(object sender, RoutedEventArgs e)
        {
            SetModified();
        }

        /// <summary>
        /// On focus, disables the check box when the editor is read-only and enables it otherwise.
        /// </summary>
        private void ROCheckBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender is CheckBox)
            {
                ((CheckBox)sender).IsEnabled = !IsReadOnly;
            }
        }
    }
}
