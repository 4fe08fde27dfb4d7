namespace jalvolio.Cec.CeEditorControl
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using CeContracts;
    using Configuration;
    using Helper;
    using System.IO;
    using System.Collections.Generic;
    using System.Windows.Data;


    /// <summary>
    /// Interaction logic for CeEditorControlUserContol.xaml
    /// </summary>
    public partial class CeEditorUserContol : UserControl, ICeEditorUserContol
    {
        #region - private Fields -

        private bool isInitialized;
        private DataGridHelper mydgHelper;
        private ScrollViewer scrollViewerEffect;
        private ScrollViewer scrollViewerIntersection;
        private double currentVerticalOffset;

        private CeEditorVmController vmcontroller;
        private string varSectionString;

        private bool isNew;

        /// <summary>The end command flag</summary>
        private bool isEndCommand;
        private string currentFileName = string.Empty;

        private Stream variableStream;
        private Stream configStream;

        private Stream outputPostProcStream;
        private Stream errorPostProcStream; // not implemented yet

        private Stream dictionaryStream;

        #endregion - private Fields -

        #region - Public Methods -

        /// <summary>
        /// Init simple dictionary
        /// </summary>
        /// <param name="currentDict">current stream with current language dictionary</param>
        /// <param name="language">language e.g.: "DE"; "EN"; ...</param>
        /// <returns>TRUE - initialize ok; FALSE - dictionary not initialized; </returns>
        public static bool InitDictionary(Stream currentDict, string language)
        {
            // Any exception while loading the dictionary is reported only as false.
            try
            {
                //Load dictionary
                DictionaryImporter.InitDictionary(currentDict, language);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Init framework variables
        /// </summary>
        /// <param name="currentVars">current stream with framework variables</param>
        /// <param name="message">show some messages</param>
        /// <param name="isempty">empty flag passed to the variable importer</param>
        /// <returns>TRUE - initialize ok; FALSE - variables not initialized; </returns>
        private static bool InitVariables(Stream currentVars, bool isempty, out string message)
        {
            message = String.Empty;
            try
            {
                // The importer's message is returned on success; on failure the exception text is
                // returned with the EDITOR_EXCEPTION tag.
                message = VariableImporter.InitFrameworkVariables(currentVars, isempty);
                return true;
            }
            catch (Exception e)
            {
                message = "[EDITOR_EXCEPTION] Exception in 'InitVariables'... " + e.Message;
                return false;
            }
        }

        /// <summary>
        /// Init framework configuration
        /// </summary>
        /// <param name="currentConfiguration">current stream with framework configuration trigger points</param>
        /// <param name="message">show some messages</param>
        /// <returns>TRUE - initialize ok; FALSE - configuration not initialized; </returns>
        private static Boolean InitConfiguration(Stream currentConfiguration, out string message)
        {
            message = String.Empty;
            try
            {
                // The importer can return false without throwing; its message is then passed on
                // unchanged.
                return ConfigImporter.InitConfiguration(currentConfiguration, out message);
            }
            catch (Exception e)
            {
                message = "[EDITOR_EXCEPTION] Exception in 'InitConfiguration'... \r\n" + e.Message;
                return false;
            }
        }

        #endregion - Public Methods -

        #region - CreateArguments -

        /// <summary>
        /// Initializes a new instance of the <see cref="CeEditorUserContol"/> class.
        /// </summary>
        public CeEditorUserContol()
        {
            this.InitializeComponent();
            this.isInitialized = false;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="opcMainPath">The opc main xml config path.</param>
        /// <param name="configList">config backup stream</param>
        /// <param name="varList">framework variable backup stream</param>
        /// <returns>Return true if xml is valid, else false.</returns>
        public bool Initialize(string opcMainPath, Stream configList, Stream varList)
        {
            // verification of the integrity
            try
            {
                // The integrity check runs first; if it fails, nothing else is initialized and the
                // method returns false.
                VerifyCRC.Verify();
            }
            catch (Exception)
            {
                SendMessage("[EDITOR_EXCEPTION] Verify the integrity failed! Editor can't start!");
                return false;
            }

            // init part
            try
            {
                this.IsWrongCRC = false;
                this.mydgHelper = new DataGridHelper();

                // initialize the framework configuration
                string message;
                // The configuration must load before anything else, because the messages and
                // translations depend on it; on failure the panel is disabled.
                if (!CeEditorUserContol.InitConfiguration(configList, out message))
                {
                    // at this point is no translation from dictionary possible ... so we cancel the start of Editor
                    this.mainPanel.IsEnabled = false;
                    SendMessage(message + "\r\nException during initialize configuration. Editor can't start!");
                    return false;
                }

                SendMessage(message);

                // initialize the framework variables for message window
                if (varList != null)
                {
                    // Missing framework variables are not fatal; only a debug message is sent.
                    CeEditorUserContol.InitVariables(varList, false, out message);
                    SendMessage(message);
                }
                else
                {
                    SendMessage("[DEBUG] No framework variables exist!");
                }

                // create tab item list
                List<TabItem> tabItemList = new List<TabItem>();
                // This tab list is passed as a whole to the controller, so its order is part of
                // the contract with CeEditorVmController.
                tabItemList.AddRange(new TabItem[] { this.causeTab, this.infoTab, this.effectTab, this.intersectionTab, this.groupTab, this.mappingTab, this.opcvarTab, this.optionTab });
                
                this.vmcontroller = new CeEditorVmController(opcMainPath, tabItemList, this.infoView, this.causeView, this.causesView, this.effectView, this.effectsView, this.intersectionView, this.allIsView, this.groupView, this.mappingView, this.opcvarView, this.optionView);
            }
            catch (Exception e)
            {
                SendMessage("[EDITOR_EXCEPTION] " + e.Message + " Editor can't start!");
                return false;
            }

            // The handlers are attached only after the controller has been built successfully, and
            // are detached again in CloseCEC.
            this.vmcontroller.IntersectionViewUpdate += new EventHandler<CeContracts.IntersectionViewUpdateEventArgs>(this.OnIntersectionViewUpdate);
            this.vmcontroller.CeVMCommandExecuted += new EventHandler<CeCommandExecutedEventArgs>(this.OnCeVMCommandExecuted);
            this.vmcontroller.HelpCalledExecuted += new EventHandler<HelpCalledEventArgs>(this.OnHelpCalledExecuted);
            this.vmcontroller.GuiViewChangedExecuted += new EventHandler<GuiViewOptionsSavedEventArgs>(this.OnGuiViewChangedExecuted);
            // Both streams are kept for GenerateCode, which passes them to the postprocessor.
            this.variableStream = varList;
            this.configStream = configList;

            this.DataContext = this.vmcontroller;
            this.isInitialized = true;

            // update the current culture used by the calling thread to en-US (xml settings etc.)
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");

            return true;
        }

        #endregion - CreateArguments -

        #region - Setup & Event -

        #region - Private Methods -

        /// <summary>
        /// Helper method for creating new or existing CE-files.
        /// </summary>
        /// <param name="dataStream">The current stream.</param>
        /// <param name="isnew">if set to <c>true</c> [isnew].</param>
        private void CreateCEC(Stream dataStream, bool isnew)
        {
            // Before Initialize has succeeded this does nothing.
            if (this.vmcontroller == null || this.isInitialized == false)
            {
                return;
            }

            this.isNew = isnew;
            // An existing chart is loaded only when a stream is given and isnew is false; every
            // other combination creates an empty chart.
            if (dataStream != null && !isnew)
            {
                this.vmcontroller.OpenCEC(dataStream);
                // The intersection columns are generated only after a chart is loaded; a new chart
                // has no intersections to show.
                this.GenerateIntersection();
            }
            else
            {
                this.vmcontroller.NewCEC();
            }
        }

        #endregion - Private Methods -

        #region - Public Events -

        /// <summary>
        /// event handler for information messages (i.e. "Start successful", etc.)
        /// </summary>
        public event EventHandler<CeEditorMessageEventArgs> MessageForFramework;
        /// <summary>
        /// Raised in SetOnlineMode with one "chartname.variable" line per CE-object variable.
        /// </summary>
        public event EventHandler<CeEditorMessageEventArgs> OnlineVariableRange;

        #endregion - Public Events -

        #region - Private Events -
        
        /// <summary>
        /// Sends the message.
        /// </summary>
        /// <param name="text">The text.</param>
        private void SendMessage(string text)
        {
            // The handler is copied to a local variable so that unsubscribing between the check
            // and the call cannot cause a null call.
            EventHandler<CeEditorMessageEventArgs> handler = this.MessageForFramework;
            if (handler != null)
            {
                handler(this, new CeEditorMessageEventArgs(text));
            }
        }

        private void SetOnlineVariableRange(string text)
        {
            EventHandler<CeEditorMessageEventArgs> handler = this.OnlineVariableRange;
            if (handler != null)
            {
                handler(this, new CeEditorMessageEventArgs(text));
            }
        }

        /// <summary>
        /// Handles the Loaded event of the Window control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ScrollViewer scrollViewer = DataGridHelper.GetVisualChild<ScrollViewer>(this.effectsView);
            if (scrollViewer != null)
            {
                this.scrollViewerEffect = scrollViewer;
                this.scrollViewerEffect.ScrollChanged += new ScrollChangedEventHandler(this.Viewer_ScrollChanged);
            }

            ScrollViewer scrollViewerIS = DataGridHelper.GetVisualChild<ScrollViewer>(this.allIsView);
            if (scrollViewerIS != null)
            {
                this.scrollViewerIntersection = scrollViewerIS;
                this.scrollViewerIntersection.ScrollChanged += new ScrollChangedEventHandler(this.Viewer_ScrollChanged);
            }
        }

        /// <summary>
        /// Handles the ScrollChanged event of the Viewer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.ScrollChangedEventArgs"/> instance containing the event data.</param>
        private void Viewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // While the intersection grid is disabled, scroll events are ignored so neither grid
            // drags the other.
            if (!this.allIsView.intersectionGrid.IsEnabled)
            {
                return;
            }

            if (sender == this.scrollViewerIntersection)
            {
                // Pixel scrolling is switched on so the offset passed on is in device-independent
                // units, not item counts; with item scrolling the two grids would drift apart.
                this.scrollViewerEffect.CanContentScroll = false;
                // The intersection grid's horizontal offset is written to the effect grid's
                // vertical offset. Effect columns in the intersection grid correspond to effect
                // rows in the effect grid, so both grids must keep using the same offset unit for
                // this coupling to hold.
                this.scrollViewerEffect.ScrollToVerticalOffset(e.HorizontalOffset);
            }

            if (sender == this.scrollViewerEffect)
            {
                double offset = e.VerticalOffset;
                // While an EndScroll command is being processed, the offset saved before the
                // command wins over the one reported by the event, so the layout pass that
                // EndScroll triggers cannot move the grids.
                if (this.isEndCommand)
                {
                    offset = this.currentVerticalOffset;
                }

                this.scrollViewerIntersection.ScrollToHorizontalOffset(offset);

                // A zero offset is passed on to the intersection grid but not stored, so
                // currentVerticalOffset keeps the last non-zero position.
                if (offset == 0)
                {
                    return;
                }

                this.scrollViewerEffect.CanContentScroll = false;
                this.scrollViewerEffect.ScrollToVerticalOffset(offset);

                // This stored offset is what OnIntersectionViewUpdate and the EndScroll branch use
                // to restore both grids after a rebuild.
                this.currentVerticalOffset = offset;
            }
        }

        /// <summary>
        /// Handles the HelpCalledExecuted event of the OnCeVMCommandExecuted control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="HelpCalledEventArgs"/> instance containing the event data.</param>
        private void OnHelpCalledExecuted(object sender, HelpCalledEventArgs e)
        {
            string context = string.Empty;
            switch (e.CurrentContext)
            {
                case HelpContext.Cause:
                context = "Help called from Information...";
                break;
                case HelpContext.Effect:
                context = "Help called from Cause...";
                break;
            }

            SendMessage(context + " [Content: " + e.Message + "]");
        }

        /// <summary>
        /// Handles the CommandExecuted event of the Ve control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CeCommandExecutedEventArgs"/> instance containing the event data.</param>
        private void OnCeVMCommandExecuted(object sender, CeCommandExecutedEventArgs e)
        {
            // The layout is updated before the command type is evaluated, so the visual tree
            // matches the view model before any cursor change or scroll restore.
            this.UpdateLayout();

            // handle no-exception
            if (e.CurrentExceptionType == ExceptionType.None)
            {
                switch (e.CurrentCommandType)
                {
                    case CommandType.Busy:
                    this.Cursor = Cursors.Wait;
                    break;

                    case CommandType.Ready:
                    this.Cursor = Cursors.Arrow;
                    break;

                    case CommandType.BusyCanCancel:
                    this.SendMessage("[DEBUG] " + e.Message);
                    break;

                    case CommandType.BusyCantCancel:
                    this.SendMessage("[DEBUG] " + e.Message);
                    break;

                    case CommandType.InfoSingleLine:
                    case CommandType.InfoMultipleLines:
                    SendMessage("[WARNING] " + e.Message);
                    break;

                    case CommandType.BeginScroll:
                    // BeginScroll clears the flag, so ScrollChanged follows the live offsets
                    // again.
                    this.isEndCommand = false;
                    break;

                    // EndScroll sets isEndCommand for the duration of the restore, so the
                    // ScrollChanged events raised by the two ScrollTo calls and by UpdateLayout
                    // reuse currentVerticalOffset instead of the transient offsets. The flag is
                    // cleared only after the layout pass.
                    case CommandType.EndScroll:
                    this.isEndCommand = true;
                    
                    this.scrollViewerIntersection.ScrollToHorizontalOffset(this.currentVerticalOffset);
                    this.scrollViewerEffect.ScrollToVerticalOffset(this.currentVerticalOffset);

                    this.UpdateLayout();
                    this.isEndCommand = false;
                    break;
                }
                
                return;
            }

            // handle exceptions
            switch (e.CurrentExceptionType)
            {
                // A CRC or editor exception disables the whole panel and sets IsWrongCRC; nothing
                // in this control enables the panel again.
                case ExceptionType.WrongCRCFileFormat:
                this.IsWrongCRC = true;
                this.mainPanel.IsEnabled = false;
                SendMessage("[CRC_EXCEPTION] " + e.Message);
                break;

                case ExceptionType.Editor:
                this.IsWrongCRC = true;
                this.mainPanel.IsEnabled = false;
                SendMessage("[EDITOR_EXCEPTION] " + e.Message);
                break;
            }
         }

        /// <summary>
        /// Handles the IntersectionViewUpdate event of the OnCeVMCommandExecuted control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CeContracts.IntersectionViewUpdateEventArgs"/> instance containing the event data.</param>
        private void OnIntersectionViewUpdate(object sender, CeContracts.IntersectionViewUpdateEventArgs e)
        {
            this.GenerateIntersection();
            this.scrollViewerIntersection.ScrollToHorizontalOffset(this.currentVerticalOffset);
            this.scrollViewerEffect.ScrollToVerticalOffset(this.currentVerticalOffset);

            this.UpdateLayout();
        }

        /// <summary>
        /// Rebuilds the view-side state of the intersection grid: the display texts, one column per
        /// effect, and row heights copied from the cause grid. Columns are appended, not replaced,
        /// so callers clear the columns first when a rebuild must not duplicate them, as FilterOn
        /// and FilterOff do.
        /// </summary>
        private void GenerateIntersection()
        {
            // are there any IS
            if (this.vmcontroller.AllIntersectionsVm == null)
            {
                return;
            }
            
                if (this.vmcontroller.AllIntersectionsVm.AllIntersections == null)
                {
                    return;
                }

            if (this.vmcontroller.AllIntersectionsVm.AllIntersections.Count == 0)
            {
                return;
            }

            //Visibility of scrollbar onl if are there effects
            this.allIsView.intersectionGrid.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Visible;
  
            if (vmcontroller.AllEffectsVm.AllEffects.Count == 0)
            {
                this.allIsView.intersectionGrid.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Hidden;
            }

            // update
            /////////////////////////////////////////////////////////////
            // workaround because there is no trigger during the generation of the is grid columns.
            // the view is generated after the cell editing is done so we have to trigger this...
            foreach (ICurrentRowIntersectionViewModel currentIsRowView in this.vmcontroller.AllIntersectionsVm.AllIntersections)
            {
                foreach (ViewModel.CurrentSingleIntersectionViewModel currentIsView in ((ViewModel.CurrentRowIntersectionViewModel)currentIsRowView).CurrentSingleIntersectionVMList)
                {
                    // Values that are neither the configured CE null string nor empty are shown in
                    // parentheses until they are verified, and plainly once verified.
                    if (currentIsView.CurrentSingleIntersection.IntersectionValue != ConfigImporter.ConfigStaticConstants.CeNULLString && currentIsView.CurrentSingleIntersection.IntersectionValue != String.Empty)
                    {
                        if (!currentIsView.CurrentSingleIntersection.IsVerified)
                        {
                            currentIsView.CurrentSingleIntersection.IntersectionValueView = "(" + currentIsView.CurrentSingleIntersection.IntersectionValue + ")";
                        }
                        else if (currentIsView.CurrentSingleIntersection.IntersectionValue != ConfigImporter.ConfigStaticConstants.CeNULLString)
                        {
                            currentIsView.CurrentSingleIntersection.IntersectionValueView = currentIsView.CurrentSingleIntersection.IntersectionValue;
                        }
                    }
                    else
                    {
                        // Forcing window update
                        if (currentIsView.CurrentSingleIntersection.IsChanged == true)
                        {
                            currentIsView.CurrentSingleIntersection.IntersectionValueView = "( )";
                        }
                    }
                }
            }

            ///////////////////////////////////////////////////////////
            // workaround part 1 for save and redraw editor menu: save width and height columns...
            this.effectsView.effectGrid.UpdateLayout();
            this.causesView.causeGrid.UpdateLayout();
            this.allIsView.intersectionGrid.UpdateLayout();

            // store heights and widths
            List<double> heightCeObject = new List<double>();
            // The loop bound is the number of single intersections in the first row, which is the
            // number of effects. Every row is assumed to have the same length, and row 0 must
            // exist, which the Count check above guarantees.
            for (int x = 0; x < this.vmcontroller.AllIntersectionsVm.AllIntersections[0].CurrentSingleIntersectionVMList.Count; x++)
            {
              // Rows that are not realized yet return null and are skipped, so heightCeObject can
              // be shorter than the column count.
              DataGridRow g = this.mydgHelper.GetRow(this.effectsView.effectGrid, x);
              if (g != null)
              {
                heightCeObject.Add(g.ActualHeight);
              }
            }

            //// Generate IS tooltips
            Style columnStyle = new Style(typeof(DataGridColumnHeader));
            string toolTipText = string.Empty;
            if (DictionaryImporter.ConfigDictionary != null)
            {
                // The tooltip uses the dictionary text for this key when a dictionary is loaded;
                // otherwise the key itself is shown.
                toolTipText = DictionaryImporter.ConfigDictionary["dgrtlt990001"].Trim();
            }
            else
            {
                toolTipText = "dgrtlt990001";
            }

            columnStyle.Setters.Add(new Setter(DataGridColumnHeader.ToolTipProperty, toolTipText));

            //Befüllen der Columns und setzen des columnStyle
            for (int i = 0; i < this.vmcontroller.AllIntersectionsVm.AllIntersections[0].CurrentSingleIntersectionVMList.Count; i++)
            {
                // The column binds by index into each row's list, so column i shows the i-th
                // single intersection of every row.
                string currentIsPath = String.Format("CurrentSingleIntersectionVMList[{0}].CurrentSingleIntersection.IntersectionValueView", i);
                string mVar = "0";
                // The header shows the M value for the column when one exists; otherwise it shows
                // "0".
                if (this.vmcontroller.AllIntersectionsVm.AllMValues !=null)
                    if (i < this.vmcontroller.AllIntersectionsVm.AllMValues.Count)
                        mVar = this.vmcontroller.AllIntersectionsVm.AllMValues[i];
                
                this.allIsView.intersectionGrid.Columns.Add(new DataGridTextColumn() { Header = mVar, HeaderStyle = columnStyle, CanUserResize = true, Binding = new Binding(currentIsPath) });
                // Each intersection column takes the height of the matching effect row as its
                // width, which keeps the columns aligned with the effect grid. This relies on
                // heightCeObject holding one entry per column.
                this.allIsView.intersectionGrid.Columns[i].Width = heightCeObject[i];
            }

            /////////////////////////////////////////////////////////////////////////////
            // workaround part 3 for save and redraw editor menu: save width and height columns... AFTER INIT

            // store heights for cause grid
            List<double> heightIntersections = new List<double>();
            // The row heights of the cause grid are collected, one per intersection row, skipping
            // rows that are not realized.
            for (int x = 0; x < this.vmcontroller.AllIntersectionsVm.AllIntersections.Count; x++)
            {
                DataGridRow g = this.mydgHelper.GetRow(this.causesView.causeGrid, x);
                if (g != null)
                {
                    heightIntersections.Add(g.ActualHeight);
                }
            }

            for (int i = 0; i < this.vmcontroller.AllIntersectionsVm.AllIntersections.Count; i++)
            {
                // The intersection grid may have no items yet, in which case no row height is
                // copied.
                if (this.allIsView.intersectionGrid.Items.Count > 0)//maybe grid dont has items in addblindline
                {
                    DataGridRow g = this.mydgHelper.GetRow(this.allIsView.intersectionGrid, i);
                    if (g != null)
                    {
                        // Each intersection row takes the height of the matching cause row, so the
                        // rows line up across the two grids. Index i assumes every earlier cause
                        // row was realized.
                        g.Height = heightIntersections[i];
                    }
                }
            }
        }
 
        #endregion - Private Events -

#endregion - Setup & Event -

#region - ICeEditorUserContol Members -

#region - Context Menu -

        /// <summary>
        /// Determines whether this instance is current edit.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance is current edit; otherwise, <c>false</c>.
        /// </returns>
        public bool IsCurrentEdit()
        {
            if (this.vmcontroller == null)
            {
                return false;
            }

            if (this.vmcontroller.CeChartState == CEChartState.ST_EDIT_MODE)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is wrong CRC.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is wrong CRC; otherwise, <c>false</c>.
        /// </value>
        public bool IsWrongCRC { get; private set; }

        /// <summary>
        /// gets or sets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnlyMode { get; set; }

        /// <summary>
        /// Determines whether [is grids enabled].
        /// </summary>
        /// <returns>
        ///     <c>true</c> if [is grids enabled]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsGridsEnabled()
        {
            if (this.causesView.causeGrid.IsEnabled == false || this.effectsView.effectGrid.IsEnabled == false || this.allIsView.intersectionGrid.IsEnabled == false)
            {
                return false;
            }

            return true;
        }

        void CausesView_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // In online mode a click only brings up the information tab and the click is not
            // handled here, so grids are not put into edit state.
            if (this.vmcontroller.CeChartState == CEChartState.ST_ONLINE_MODE)
            {
                this.TabMain.SelectedItem = this.infoTab;
                return;
            }

            // exit with empty or null cause list
            if (this.vmcontroller.AllCausesVm == null)
            {
                return;
            }
                if (this.vmcontroller.AllCausesVm.AllCauses == null)
                {
                    return;
                }

            // The cause tab opens only when all three grids are enabled and causes exist;
            // otherwise the click is swallowed so the grid does not react.
            if (IsGridsEnabled() && this.vmcontroller.AllCausesVm.AllCauses.Count > 0)
            {
                this.TabMain.SelectedItem = this.causeTab;

                // These two flags tell the view model which object kind is being edited: cause
                // only here, effect only in EffectsView, neither for intersections.
                this.vmcontroller.IsEffectEdited = false;
                this.vmcontroller.IsCauseEdited = true;
            }
            else
            {
                e.Handled = true;
            }
        }

        void EffectsView_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (this.vmcontroller.CeChartState == CEChartState.ST_ONLINE_MODE)
            {
                this.TabMain.SelectedItem = this.infoTab;
                return;
            }

            // exit with empty or null effect list
            if (this.vmcontroller.AllEffectsVm == null)
            {
                return;
            }
                if (this.vmcontroller.AllEffectsVm.AllEffects == null)
                {
                    return;
                }

            if (IsGridsEnabled() && this.vmcontroller.AllEffectsVm.AllEffects.Count > 0)
            {
                this.TabMain.SelectedItem = this.effectTab;

                this.vmcontroller.IsEffectEdited = true;
                this.vmcontroller.IsCauseEdited = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        void AllIsView_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (this.vmcontroller.CeChartState == CEChartState.ST_ONLINE_MODE)
            {
                this.TabMain.SelectedItem = this.infoTab;
                return;
            }

            // exit with empty or null effect or cause list
            if (this.vmcontroller.AllEffectsVm == null)
            {
                return;
            }

                if (this.vmcontroller.AllCausesVm == null)
                {
                    return;
                }
                if (this.vmcontroller.AllEffectsVm.AllEffects == null || this.vmcontroller.AllCausesVm.AllCauses == null)
                {
                    return;
                }

            // An intersection can be edited only when at least one cause and one effect exist.
            if (IsGridsEnabled() && this.vmcontroller.AllEffectsVm.AllEffects.Count > 0 && this.vmcontroller.AllCausesVm.AllCauses.Count > 0)
            {
                this.TabMain.SelectedItem = this.intersectionTab;
                this.vmcontroller.IsEffectEdited = false;
                this.vmcontroller.IsCauseEdited = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the PreviewMouseDown event of the TabMain control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void TabMain_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Tab headers cannot be switched while any grid is disabled; clicks on content inside
            // the tabs still pass.
            if (e.Source is TabItem && !IsGridsEnabled())
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Determines whether this instance can add new cause.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance can add new cause; otherwise, <c>false</c>.
        /// </returns>
        public bool CanAddNewCause()
        {
            if (this.vmcontroller != null && this.causesView.IsEnabled)
            {
                if (this.vmcontroller.AllCausesVm == null)
                {
                    return false;
                }
                if (this.vmcontroller.AllCausesVm.AllCauses == null)
                {
                    return false;
                }
                return this.vmcontroller.CanAddNewCause();
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Adds the new cause. Method handler for the Event, CanAddNewCeObject-Command.
        /// </summary>
        public void AddNewCause()
        {
            // select automatically cause tab if user adds new cause without select tab...
            if (this.TabMain.SelectedItem != this.causeTab)
            {
                this.TabMain.SelectedItem = this.causeTab;
            }

            this.UpdateLayout();

            this.vmcontroller.AddNewCause();
        }

        /// <summary>
        /// Requests the delete cause.
        /// </summary>
        public void RequestDeleteCause()
        {
            this.vmcontroller.RequestDeleteCause();
            SendMessage("Do you want to delete the selected cause? Call command 'Confirm Delete Cause' for deleting the current cause!");
        }

        /// <summary>
        /// Determines whether this instance can request delete cause.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance can request delete cause; otherwise, <c>false</c>.
        /// </returns>
        public bool CanRequestDeleteCause()
        {
            bool returnValue = false;
            if (this.vmcontroller != null)
            {
                // exit with empty or null cause list
                if (this.vmcontroller.AllCausesVm == null)
                {
                    return false;
                }
                if (this.vmcontroller.AllCausesVm.AllCauses == null)
                {
                    return false;
                }

                if (this.vmcontroller.AllCausesVm.AllCauses.Count == 0)
                {
                    return false;
                }

                // Deleting a cause is offered only while the cause tab is open and a cause is
                // selected; the final decision rests with the view model.
                if (this.TabMain.SelectedItem != this.causeTab)
                {
                    returnValue = false;
                }
                else if (this.vmcontroller.AllCausesVm.SelectedCause == null)
                {
                    returnValue = false;
                }
                else
                {
                    returnValue = this.vmcontroller.CanRequestDeleteCause();
                }
            }
            else
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Deletes the cause. Method handler for the Event, CanDeleteCeObjectCommand-Command.
        /// </summary>
        public void DeleteCause()
        {
            this.vmcontroller.DeleteCause(false);
        }

        /// <summary>
        /// Determines whether this instance can delete cause.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance can delete cause; otherwise, <c>false</c>.
        /// </returns>
        public bool CanDeleteCause()
        {
            bool returnValue = false;
            if (this.vmcontroller != null)
            {
                // exit with empty or null cause list
                if (this.vmcontroller.AllCausesVm == null)
                {
                    return false;
                }
                if (this.vmcontroller.AllCausesVm.AllCauses == null)
                {
                    return false;
                }

                if (this.vmcontroller.AllCausesVm.AllCauses.Count == 0)
                {
                    return false;
                }

                if (this.TabMain.SelectedItem != this.causeTab)
                {
                    returnValue = false;
                }
                else if (this.vmcontroller.AllCausesVm.SelectedCause == null)
                {
                    returnValue = false;
                }
                else
                {
                    returnValue = this.vmcontroller.CanDeleteCause();
                }
            }
            else
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Inserts the cause. Method handler for the Event, CanInsertNewCeObjectCommand-Command.
        /// </summary>
        public void InsertCause()
        {
            this.vmcontroller.InsertNewCause();
        }

        /// <summary>
        /// Determines whether this instance can insert cause.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance can insert cause; otherwise, <c>false</c>.
        /// </returns>
        public bool CanInsertCause()
        {
            bool returnValue = false;
            if (this.vmcontroller != null && this.causesView.IsEnabled)
            {
                if (this.TabMain.SelectedItem != this.causeTab)
                {
                    returnValue = false;
                }
                else
                {
                    returnValue = this.vmcontroller.CanInsertNewCause();
                }
            }
            else
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Adds the new effect. Method handler for the Event, CanAddNewCeObject-Command.
        /// </summary>
        public void AddNewEffect()
        {
            // select automatically effect tab if user adds new cause without select tab...
            if (this.TabMain.SelectedItem != this.effectTab)
            {
                this.TabMain.SelectedItem = this.effectTab;
            }

            this.vmcontroller.AddNewEffect();
        }

        /// <summary>
        /// Determines whether this instance can add new effect.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance can add new effect; otherwise, <c>false</c>.
        /// </returns>
        public bool CanAddNewEffect()
        {
            if (this.vmcontroller != null && this.effectsView.IsEnabled)
            {
                if (this.vmcontroller.AllEffectsVm == null)
                {
                    return false;
                }
                if (this.vmcontroller.AllEffectsVm.AllEffects == null)
                {
                    return false;
                }
                return this.vmcontroller.CanAddNewEffect();
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Requests the delete effect.
        /// </summary>
        public void RequestDeleteEffect()
        {
            this.vmcontroller.RequestDeleteEffect();
            SendMessage("Do you want to delete the selected effect? Call command 'Confirm Delete Effect' for deleting the current effect!");
        }

        /// <summary>
        /// Determines whether this instance can request delete effect.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance can request delete effect; otherwise, <c>false</c>.
        /// </returns>
        public bool CanRequestDeleteEffect()
        {
            bool returnValue = false;
            if (this.vmcontroller != null && this.effectsView.IsEnabled)
            {
                // exit with empty or null effect list
                if (this.vmcontroller.AllEffectsVm == null)
                {
                    return false;
                }
                if (this.vmcontroller.AllEffectsVm.AllEffects == null)
                {
                    return false;
                }

                if (this.vmcontroller.AllEffectsVm.AllEffects.Count == 0)
                {
                    return false;
                }

                // Same rule for effects: the effect tab must be open and an effect selected.
                if (this.TabMain.SelectedItem != this.effectTab)
                {
                    returnValue = false;
                }
                else if (this.vmcontroller.AllEffectsVm.SelectedEffect != null)
                {
                    returnValue = this.vmcontroller.CanRequestDeleteEffect();
                }
                else
                {
                    returnValue = false;
                }
            }
            else
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Deletes the effect. Method handler for the Event, CanDeleteCeObjectCommand-Command.
        /// </summary>
        public void DeleteEffect()
        {
            this.vmcontroller.DeleteEffect(false);
        }

        /// <summary>
        /// Determines whether this instance [can delete effect].
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance can delete effect; otherwise, <c>false</c>.
        /// </returns>
        public bool CanDeleteEffect()
        {
            bool returnValue = false;
            if (this.vmcontroller != null && this.effectsView.IsEnabled)
            {
                // exit with empty or null effect list
                if (this.vmcontroller.AllEffectsVm == null)
                {
                    return false;
                }
                if (this.vmcontroller.AllEffectsVm.AllEffects == null)
                {
                    return false;
                }
                if (this.vmcontroller.AllEffectsVm.AllEffects.Count == 0)
                {
                    return false;
                }

                if (this.TabMain.SelectedItem != this.effectTab)
                {
                    returnValue = false;
                }
                else if (this.vmcontroller.AllEffectsVm.SelectedEffect != null)
                {
                    returnValue = this.vmcontroller.CanDeleteEffect();
                }
                else
                {
                    returnValue = false;
                }
            }
            else
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Inserts the effect. Method handler for the Event, CanInsertNewCeObjectCommand-Command.
        /// </summary>
        public void InsertEffect()
        {
            this.vmcontroller.InsertNewEffect();
        }

        /// <summary>
        /// Determines whether this instance [can insert effect].
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance can insert effect; otherwise, <c>false</c>.
        /// </returns>
        public bool CanInsertEffect()
        {
            bool returnValue = false;
            if (this.vmcontroller != null && this.effectsView.IsEnabled)
            {
                if (this.TabMain.SelectedItem != this.effectTab)
                {
                    returnValue = false;
                }
                else
                {
                    returnValue = this.vmcontroller.CanInsertNewEffect();
                }
            }
            else
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Determines whether this instance is ce data changed.
        /// </summary>
        /// <returns>
        /// true on unsaved data, otherwise false.
        /// </returns>
        public bool IsDataChanged()
        {
            return this.vmcontroller.IsDataChanged;
        }

        /// <summary>
        /// Sets the read only mode.
        /// </summary>
        public void SetReadOnlyMode()
        {
            this.vmcontroller.SetReadOnlyMode();
        }

        /// <summary>
        /// Determines whether this instance can set read only mode.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance can set read only mode; otherwise, <c>false</c>.
        /// </returns>
        public bool CanSetReadOnlyMode()
        {
            bool returnValue = false;
            // Without a view model, each of these queries answers false.
            if (this.vmcontroller != null)
            {
                // Read-only mode is refused while there are unsaved changes. It is allowed only
                // from the ST_EDIT_MODE state.
                if (this.vmcontroller.CanSaveCEC())
                {
                    returnValue = false;
                }
                else if (this.vmcontroller.CeChartState == CEChartState.ST_EDIT_MODE)
                {
                    returnValue = true;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Sets the edit mode.
        /// </summary>
        public void SetEditMode()
        {
            // The default grid and row styles replace the online styles set by SetOnlineMode
            // before the view model leaves online mode.
            this.causesView.causeGrid.Style = (Style)FindResource("DefaultDGStyle");
            this.effectsView.effectGrid.Style = (Style)FindResource("DefaultDGStyle");
            this.allIsView.intersectionGrid.Style = (Style)FindResource("DefaultDGStyle");
            this.causesView.causeGrid.RowStyle = (Style)FindResource("DefaultRowStyle");
            this.effectsView.effectGrid.RowStyle = (Style)FindResource("DefaultRowStyle");
            this.vmcontroller.SetEditMode();
        }
        
        /// <summary>
        /// Determines whether this instance [can set edit mode].
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance [can set edit mode]; otherwise, <c>false</c>.
        /// </returns>
        public bool CanSetEditMode()
        {
            bool returnValue = false;
            if (this.vmcontroller != null)
            {
                // Edit mode can be entered only from ST_READONLY_MODE or ST_ONLINE_MODE.
                if (this.vmcontroller.CeChartState == CEChartState.ST_READONLY_MODE || this.vmcontroller.CeChartState == CEChartState.ST_ONLINE_MODE)
                {
                    returnValue = true;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Sets the online mode. Method handler for the Event, CanSetOnlineMode-Command.
        /// </summary>
        public void SetOnlineMode()
        {
            this.vmcontroller.SetOnlineMode();

            // The online styles and the variable range are applied only when the view model has
            // actually switched to online mode.
            if (this.vmcontroller.CeChartState == CEChartState.ST_ONLINE_MODE)
            {
                this.causesView.causeGrid.Style = (Style)FindResource("OnlineDGStyle");
                this.effectsView.effectGrid.Style = (Style)FindResource("OnlineDGStyle");
                this.allIsView.intersectionGrid.Style = (Style)FindResource("OnlineDGStyle");
                this.causesView.causeGrid.RowStyle = (Style)FindResource("OnlineRowStyle");
                this.effectsView.effectGrid.RowStyle = (Style)FindResource("OnlineRowStyle");

                TabMain.SelectedItem = infoTab;

                // fill online variable range
                string ovr = "";
                // The variable range lists one line per CE-object variable in the form
                // "chartname.variable", using the file name without its folder or extension. For
                // "C:\Charts\Plant.cec" and the variable "C1", the line is "Plant.C1".
                string cename = System.IO.Path.GetFileNameWithoutExtension(this.currentFileName);
                foreach (IIecVariable var in this.vmcontroller.CeRepository.GetIecVariables())
                {
                    if (var.IsCeObject)
                    {
                        ovr += cename + "." + var.CecName + "\n";
                    }
                }

                this.SetOnlineVariableRange(ovr);
            }

        }

        /// <summary>
        /// Determines whether this instance [can set online mode].
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance [can set online mode]; otherwise, <c>false</c>.
        /// </returns>
        public bool CanSetOnlineMode()
        {
            bool returnValue = false;
            if (this.vmcontroller != null)
            {
                // Online mode requires that nothing is waiting to be saved, the state is
                // ST_EDIT_MODE and the view model agrees.
                if (this.vmcontroller.CanSaveCEC())
                {
                    returnValue = false;
                }
                else if (this.vmcontroller.CeChartState == CEChartState.ST_EDIT_MODE && this.vmcontroller.CanSetOnlineMode())
                {
                    returnValue = true;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Updates the online values.
        /// </summary>
        /// <param name="onlineValues">The online values.</param>
        public void UpdateOnlineValues(string onlineValues)
        {
            // The online values are consumed in order, one line per CE-object variable that
            // matches a cause or effect by name. The line order must therefore match the order of
            // GetIecVariables.
            string[] onlineStrings = onlineValues.Split(new char[]{'\n'});

            int i = 0;
            foreach (IIecVariable var in this.vmcontroller.CeRepository.GetIecVariables())
            {
                if (var.IsCeObject)
                {
                    bool found = false;
                    foreach (ViewModel.CauseViewModel cvm in this.vmcontroller.AllCeObjectsOnlineVm.AllCauses)
                    {
                        if (var.CecName == cvm.Name)
                        {
                            // try parse based on format port.onlinestate...
                            try
                            {
                                // Only the part before the '\x0008' separator is parsed as a
                                // boolean. A value that cannot be parsed, or a missing line,
                                // leaves CeValue unchanged, but the line counter has already moved
                                // on.
                                cvm.CeValue = bool.Parse(onlineStrings[i++].Split(new char[] { '\x0008' })[0]);
                            }
                            catch (Exception)
                            {
                            }
                            found = true;
                            break;
                        }
                    }

                    // Effects are searched only when no cause has the same name, so a name shared
                    // by a cause and an effect updates the cause only.
                    if (!found)
                    {
                        foreach (ViewModel.EffectViewModel evm in this.vmcontroller.AllCeObjectsOnlineVm.AllEffects)
                        {
                            if (var.CecName == evm.Name)
                            {
                                // try parse based on format port.onlinestate...
                                try 
                                {
                                   evm.CeValue = bool.Parse(onlineStrings[i++].Split(new char[] { '\x0008' })[0]);
                                }
                                catch (Exception)
                                {
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
#endregion - Context Menu -

#region - Menu -
        /// <summary>
        /// Filters the on.
        /// </summary>
        public void FilterOn()
        {
            // The old columns are cleared before the filter changes, because GenerateIntersection
            // only adds columns.
            this.allIsView.intersectionGrid.Columns.Clear();

            // prepare reset filter
            this.vmcontroller.SetFilterOn();

            this.GenerateIntersection();
        }

        /// <summary>
        /// Determines whether this instance [can filter on].
        /// </summary>
        /// <returns>
        ///     <c>true</c> if the filter can be switched on; otherwise, <c>false</c>.
        /// </returns>
        public bool CanFilterOn()
        {
            bool returnValue = false;
            if (this.vmcontroller != null)
            {
                returnValue = this.vmcontroller.CanSetFilterOn();
            }

            return returnValue;
        }

        /// <summary>
        /// Filters the off.
        /// </summary>
        public void FilterOff()
        {
            // Cleared for the same reason as in FilterOn: GenerateIntersection appends columns.
            this.allIsView.intersectionGrid.Columns.Clear();
            // reset filter
            this.vmcontroller.SetFilterOff();
            this.GenerateIntersection();
        }

        /// <summary>
        /// Determines whether this instance [can filter off].
        /// </summary>
        /// <returns>
        ///     <c>true</c> if the filter can be switched off; otherwise, <c>false</c>.
        /// </returns>
        public bool CanFilterOff()
        {
            bool returnValue = false;
            if (this.vmcontroller != null)
            {
                returnValue = this.vmcontroller.CanSetFilterOff();
            }

            return returnValue;
        }

        /// <summary>
        /// Creates new cause effect chart.
        /// </summary>
        /// <exception cref="Exception"><c>Exception</c>.</exception>
        public void NewCEC()
        {
            // Charts cannot be created before Initialize has succeeded; the caller gets both a
            // message and an exception.
            if (this.isInitialized == false)
            {
                SendMessage("[ERROR] Editor is not initialized! Start cancelled...");
                throw new Exception("Editor is not initialized! Start cancelled...");
            }

            try
            {
                this.CreateCEC(null, true);
            }
            catch (Exception e)
            {
                // Any failure while creating a chart is treated like a CRC failure and the panel
                // is disabled.
                this.IsWrongCRC = true;
                this.mainPanel.IsEnabled = false;
                SendMessage("[CRC_EXCEPTION] " + e.Message);
            }
        }

        /// <summary>
        /// Determines whether this instance can create a new cause effect chart
        /// </summary>
        /// <returns><c>true</c> if this instance can open new cec or save, otherwise, <c>false</c>.</returns>
        public bool CanNewCEC()
        {
            // New and Open default to true before the view model exists, so the first chart can be
            // created or opened.
            bool returnValue = true;
            if (this.vmcontroller != null)
            {
                returnValue = this.vmcontroller.CanNewCEC();
            }

            return returnValue;
        }

        /// <summary>
        /// Opens the cause effect chart.
        /// </summary>
        /// <param name="filename">The absolute file path (with filename).</param>
        /// <exception cref="Exception"><c>Exception</c>.</exception>
        public void OpenCEC(string filename)
        {
            if (this.isInitialized == false)
            {
                SendMessage("[ERROR] Editor is not initialized! Start cancelled...");
                throw new Exception("Editor is not initialized! Start cancelled...");
            }

            // The file name is stored before opening, so GenerateCode and SetOnlineMode later
            // derive their paths from it.
            this.currentFileName = filename;

            // The stream is read completely during CreateCEC and closed right afterwards; the view
            // model must not keep it.
            using (FileStream fileStream = new FileStream(filename, FileMode.Open))
            {
                this.CreateCEC(fileStream, false);
            }

            // The first cause is selected after loading so a cause selection exists for the
            // cause-based commands.
            if (this.vmcontroller.AllCausesVm != null && this.vmcontroller.AllCausesVm.AllCauses.Count > 0)
            {
                this.causesView.causeGrid.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Determines whether this instance can open cec.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance can open cec; otherwise, <c>false</c>.
        /// </returns>
        public bool CanOpenCEC()
        {
            bool returnValue = true;
            if (this.vmcontroller != null)
            {
                returnValue = this.vmcontroller.CanOpenCEC();
            }

            return returnValue;
        }

        /// <summary>
        /// Closes the cause effect chart.
        /// </summary>
        public void CloseCEC()
        {

            // Both grids scroll back to the start and the layout updates before the columns are
            // removed, so no stale offset is left behind.
            if (this.scrollViewerIntersection != null)
            {
                scrollViewerIntersection.ScrollToHome();
                scrollViewerEffect.ScrollToHome();
                this.UpdateLayout();
            }

            this.allIsView.intersectionGrid.Columns.Clear();
            this.allIsView.intersectionGrid.ItemsSource = null;
            
            // The handlers are detached before Dispose so the disposed controller can no longer
            // call into this control.
            this.vmcontroller.CeVMCommandExecuted -= new EventHandler<CeCommandExecutedEventArgs>(this.OnCeVMCommandExecuted);
            this.vmcontroller.IntersectionViewUpdate -= new EventHandler<CeContracts.IntersectionViewUpdateEventArgs>(this.OnIntersectionViewUpdate);
            this.vmcontroller.HelpCalledExecuted -= new EventHandler<HelpCalledEventArgs>(this.OnHelpCalledExecuted);
            this.vmcontroller.GuiViewChangedExecuted -= new EventHandler<GuiViewOptionsSavedEventArgs>(this.OnGuiViewChangedExecuted);
            this.vmcontroller.Dispose();

            // Clear All Children
            this.mainPanel.Children.Clear();
        }

        /// <summary>
        /// Determines whether this instance [can close cec].
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance can close cec; otherwise, <c>false</c>.
        /// </returns>
        public bool CanCloseCEC()
        {
            bool returnValue = false;
            if (this.vmcontroller != null)
            {
                returnValue = this.vmcontroller.CanCloseCEC();
            }

            return returnValue;
        }

        /// <summary>
        /// Saves the cause effect chart.
        /// </summary>
        /// <param name="filePath">absolute file path (with filename).</param>
        public void SaveCEC(string filePath)
        {
            // SaveCEC clears isNew, which together with a clean data state enables code
            // generation. The saved file becomes the current file; it is created or overwritten.
            this.isNew = false;
            this.currentFileName = filePath;
            using (FileStream fileStream = new FileStream(filePath, FileMode.Create))
            {
                this.vmcontroller.SaveCEC(fileStream);
            }
        }

        /// <summary>
        /// Determines whether this instance can save cec.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance can save cec; otherwise, <c>false</c>.
        /// </returns>
        public bool CanSaveCEC()
        {
            bool returnValue = false;
            if (this.vmcontroller != null)
            {
                returnValue = this.vmcontroller.CanSaveCEC();
            }

            return returnValue;
        }

        /// <summary>
        /// Copy marked cause or effect cell to clipboard.
        /// </summary>
        public void Copy()
        {
            // Copy, cut and request cut act on the selected cause or effect of the open tab; on
            // any other tab they do nothing.
            if (this.TabMain.SelectedItem == this.causeTab && this.vmcontroller.AllCausesVm.SelectedCause != null)
            {
                vmcontroller.Copy(vmcontroller.AllCausesVm.SelectedCause as ViewModel.CEObjectViewModel);
            }
            else if (this.TabMain.SelectedItem == this.effectTab && this.vmcontroller.AllEffectsVm.SelectedEffect != null)
            {
                vmcontroller.Copy(vmcontroller.AllEffectsVm.SelectedEffect as ViewModel.CEObjectViewModel);
            }
        }

        /// <summary>
        /// Determines whether this instance [can copy].
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance [can copy]; otherwise, <c>false</c>.
        /// </returns>
        public bool CanCopy()
        {
            bool returnValue = false;
            if (this.vmcontroller != null)
            {
                // Copy and cut are never offered on the information tab.
                if (this.TabMain.SelectedItem == this.infoTab)
                {
                    returnValue = false;
                }
                else
                {
                    returnValue = this.vmcontroller.CanCopy();
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Request cut object from clipboard to causes or effect grid.
        /// </summary>
        public void RequestCut()
        {
            if (this.TabMain.SelectedItem == this.causeTab && this.vmcontroller.AllCausesVm.SelectedCause != null)
            {
                SendMessage("Do you really want to cut the selected cause? Associated intersections will be deleted! Call command 'Cut' for cutting the current cause!");
                vmcontroller.ReqCut();
            }
            else if (this.TabMain.SelectedItem == this.effectTab && this.vmcontroller.AllEffectsVm.SelectedEffect != null)
            {
                SendMessage("Do you really want to cut the selected effect? Associated intersections will be deleted! Call command 'Cut' for cutting the current effect!");
                vmcontroller.ReqCut();
            }
        }

        /// <summary>
        /// Determines whether this instance [can request cut].
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance [can request cut]; otherwise, <c>false</c>.
        /// </returns>
        public bool CanRequestCut()
        {
            bool returnValue = false;
            if (vmcontroller != null)
            {
                if (this.TabMain.SelectedItem == this.infoTab)
                {
                    returnValue = false;
                }
                else
                {
                    returnValue = vmcontroller.CanReqCut();
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Cut object from clipboard to causes or effect grid.
        /// </summary>
        public void Cut()
        {
            if (this.TabMain.SelectedItem == this.causeTab && this.vmcontroller.AllCausesVm.SelectedCause != null)
            {
                // Cut first copies the object, then goes through the same request-and-delete
                // sequence as the delete commands. The true argument is passed to the view model's
                // delete method here, while the plain delete commands pass false.
                vmcontroller.Cut(vmcontroller.AllCausesVm.SelectedCause as ViewModel.CEObjectViewModel);
                vmcontroller.RequestDeleteCause();
                vmcontroller.DeleteCause(true);
            }
            else if (this.TabMain.SelectedItem == this.effectTab && this.vmcontroller.AllEffectsVm.SelectedEffect != null)
            {
                vmcontroller.Cut(vmcontroller.AllEffectsVm.SelectedEffect as ViewModel.CEObjectViewModel);
                vmcontroller.RequestDeleteEffect();
                vmcontroller.DeleteEffect(true);
            }
        }

        /// <summary>
        /// Determines whether this instance [can cut].
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance [can cut]; otherwise, <c>false</c>.
        /// </returns>
        public bool CanCut()
        {
            bool returnValue = false;
            if (this.vmcontroller != null)
            {
                if (this.TabMain.SelectedItem == this.infoTab)
                {
                    returnValue = false;
                }
                else
                {
                    returnValue = this.vmcontroller.CanCut();
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Pastes object from clipboard to causes or effect grid.
        /// </summary>
        public void Paste()
        {
            // The wait cursor stays until the paste returns; an exception leaves it set.
            this.Cursor = Cursors.Wait;
            vmcontroller.Paste();
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Determines whether this instance [can paste].
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance [can paste]; otherwise, <c>false</c>.
        /// </returns>
        public bool CanPaste()
        {
            bool returnValue = false;
            if (this.vmcontroller != null)
            {
                returnValue = vmcontroller.CanPaste();
            }

            return returnValue;
        }

        /// <summary>
        /// Uns reverses the last change.
        /// </summary>
        public void UnDo()
        {
            if (this.vmcontroller != null)
            {
                this.Cursor = Cursors.Wait;
                this.vmcontroller.Undo();
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Determines whether this instance [can uns reverses the last change].
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance [can uns reverses the last change]; otherwise, <c>false</c>.
        /// </returns>
        public bool CanUnDo()
        {
            bool returnValue = false;
            if (this.vmcontroller != null)
            {
                returnValue = this.vmcontroller.CanUndo();
            }

            return returnValue;
        }

        /// <summary>
        /// Rea does the last change.
        /// </summary>
        public void ReDo()
        {
            if (this.vmcontroller != null)
            {
                this.Cursor = Cursors.Wait;
                this.vmcontroller.Redo();
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Determines whether this instance [can rea does the last change].
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance [can rea does the last change]; otherwise, <c>false</c>.
        /// </returns>
        public bool CanReDo()
        {
            bool returnValue = false;
            if (this.vmcontroller != null)
            {
                returnValue = this.vmcontroller.CanRedo();
            }

            return returnValue;
        }

        /// <summary>
        /// Handles the Executed event of the OnGuiViewChangedExecuted control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="jalvolio.Cec.Helper.GuiViewOptionsSavedEventArgs"/> instance containing the event data.</param>
        private void OnGuiViewChangedExecuted(object sender, GuiViewOptionsSavedEventArgs e)
        {
            // The index of the column whose width changes depends on whether the expander is open.
            int expanderIndex = 0;
            if (this.Expander01.IsExpanded == true)
            {
                expanderIndex = 1;
            }

            if (e.ViewOptions.ShowCausePid)
            {
                // The cause P&ID column, index 2, widens the first column from 367 to 480.
                this.MainGrid.ColumnDefinitions[expanderIndex].Width = new GridLength(480);
                this.causesView.causeGrid.Columns[2].Visibility = Visibility.Visible;
            }
            else
            {
                this.MainGrid.ColumnDefinitions[expanderIndex].Width = new GridLength(367);
                this.causesView.causeGrid.Columns[2].Visibility = Visibility.Collapsed;
            }

            if (e.ViewOptions.ShowEffectPid)
            {
                // The effect P&ID column, index 5, raises the header row from 367 to 460.
                this.MainGrid.RowDefinitions[0].Height = new GridLength(460);
                this.effectsView.effectGrid.Columns[5].Visibility = Visibility.Visible;
            }
            else
            {
                this.MainGrid.RowDefinitions[0].Height = new GridLength(367);
                this.effectsView.effectGrid.Columns[5].Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Handles the Executed event of the Expander_Collapsed control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Expander_Collapsed(object sender, RoutedEventArgs e)
        {
            Grid.SetRowSpan(this.InfoQuadrant, 1);
            // Collapsing halves the height of the info quadrant and expanding doubles it, so a
            // matching collapse and expand restore the height: 367 becomes 183.5 and then 367
            // again.
            this.InfoQuadrant.Height = this.InfoQuadrant.Height / 2;
            this.UpdateLayout();
        }

        /// <summary>
        /// Handles the Executed event of the Expander_Expanded control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            // When expanded, the info quadrant covers all three rows.
            Grid.SetRowSpan(this.InfoQuadrant, 3);
            this.InfoQuadrant.Height = this.InfoQuadrant.Height * 2;
            this.UpdateLayout();
        }

    /// <summary>
    /// Handles the Executed event of the effect view control.
    /// performance reasons!
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
    private void EffectsView_DoubleClick(object sender, MouseButtonEventArgs e)
    {
      e.Handled = true;
    }

    /// <summary>
    /// Handles the Executed event of the effect view control.
    /// performance reasons!
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
      private void CausesView_DoubleClick(object sender, MouseButtonEventArgs e)
      {
        e.Handled = true;
      }

      /// <summary>
      /// Handles the Executed event of the AllIsView control
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="System.Windows.Input.MouseWheelEventArgs"/> instance containing the event data.</param>
      private void AllIsView_MouseWheel(object sender, MouseWheelEventArgs e)
      {
          // Each wheel notch changes the slider by 0.25; scrolling down stops once the value
          // reaches zero.
          if (e.Delta > 0)
          {
            this.MySlider.Value += 0.25;
          }
          if (e.Delta < 0 && this.MySlider.Value > 0) {
            this.MySlider.Value -= 0.25;
          }
      }

        /// <summary>
        /// Determines whether this instance [can crack CRC].
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance [can crack CRC]; otherwise, <c>false</c>.
        /// </returns>
        public bool CanCrackCRC()
        {
            bool returnValue = false;

            return returnValue;
        }

        /// <summary>
        /// Cracks the CRC.
        /// </summary>
        public void CrackCRC()
        {
        }

#endregion - Menu -

#region - Context Menu Events -

        /// <summary>
        /// Handles the CanExecute event of the AddNewCause control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        private void AddNewCause_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.CanAddNewCause();
        }

        /// <summary>
        /// Handles the Executed event of the AddNewCause control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void AddNewCause_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.AddNewCause();
        }
        
        /// <summary>
        /// Handles the CanExecute event of the InsertCause control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        private void InsertCause_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.CanInsertCause();
        }

        /// <summary>
        /// Handles the Executed event of the InsertCause control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void InsertCause_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.InsertCause();
        }

        /// <summary>
        /// Handles the CanExecute event of the DeleteCause control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        private void DeleteCause_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.CanDeleteCause();
        }

        /// <summary>
        /// Handles the Executed event of the DeleteCause control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void DeleteCause_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.DeleteCause();
        }

        /// <summary>
        /// Handles the CanExecute event of the RequestDeleteCause control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        private void RequestDeleteCause_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.CanRequestDeleteCause();
        }

        /// <summary>
        /// Handles the Executed event of the RequestDeleteCause control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void RequestDeleteCause_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.RequestDeleteCause();
        }

        /// <summary>
        /// Handles the CanExecute event of the NewEffect control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        private void NewEffect_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.CanAddNewEffect();
        }

        /// <summary>
        /// Handles the Executed event of the NewEffect control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void NewEffect_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.AddNewEffect();
        }

        /// <summary>
        /// Handles the CanExecute event of the InsertEffect control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        private void InsertEffect_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.CanInsertEffect();
        }

        /// <summary>
        /// Handles the Executed event of the InsertEffect control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void InsertEffect_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.InsertEffect();
        }

        /// <summary>
        /// Handles the CanExecute event of the DeleteEffect control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        private void DeleteEffect_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.CanDeleteEffect();
        }

        /// <summary>
        /// Handles the Executed event of the DeleteEffect control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void DeleteEffect_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.DeleteEffect();
        }

        /// <summary>
        /// Handles the CanExecute event of the RequestDeleteEffect control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        private void RequestDeleteEffect_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.CanRequestDeleteEffect();
        }

        /// <summary>
        /// Handles the Executed event of the RequestDeleteEffect control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void RequestDeleteEffect_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.RequestDeleteEffect();
        }

        /// <summary>
        /// Handles the CanExecute event of the FilterOn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        private void FilterOn_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.CanFilterOn();
        }

        /// <summary>
        /// Handles the Executed event of the FilterOn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void FilterOn_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.FilterOn();
            // The mode box shows whether the filter is active; FilterOff resets it to a single
            // space.
            this.txtMode.Text = "F i l t e r   a c t i v a t e d";
        }

        /// <summary>
        /// Handles the CanExecute event of the FilterOff control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        private void FilterOff_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.CanFilterOff();
        }

        /// <summary>
        /// Handles the Executed event of the FilterOff control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void FilterOff_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.FilterOff();
            this.txtMode.Text = " ";
        }

        /// <summary>GenerateCode Command CanExecute
        /// Handles the CanExecute event of the Compile control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        private void Compile_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Code is generated only from a saved chart: unsaved changes or a chart that has never
            // been saved disable the command.
            if (this.IsDataChanged() || this.isNew)
            {
                e.CanExecute = false;
            }
            else
            {
                e.CanExecute = true;
            }
        }

        /// <summary>GenerateCode Command Executed
        /// Handles the Executed event of the Compile control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void Compile_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.GenerateCode();
        }

        /// <summary>
        /// Gets the variable section.
        /// </summary>
        /// <returns>The variable section</returns>
        public string GetVariableSection()
        {
            return this.varSectionString;
        }

        /// <summary>
        /// Starts the Post-Processor for the current Cause-effect-chart.
        /// </summary>
        public void GenerateCode()
        {
            // Code generation needs a stored file name; it saves the chart to that file first so
            // the generator reads the current state.
            if (string.IsNullOrEmpty(this.currentFileName))
            {
                return;
            }

            this.SaveCEC(this.currentFileName);
            this.varSectionString = string.Empty;

            SendMessage("\r\n\r\nStarting Postprocessor...\r\n");
            // Both paths cut the last three characters off the current file name and append a new
            // extension. For "C:\Charts\Plant.cec" (19 characters), Substring(0, 16) gives
            // "C:\Charts\Plant." and the results are "C:\Charts\Plant.cec" and
            // "C:\Charts\Plant.st". The name must therefore end in a three-character extension for
            // the source and target paths to line up.
            string sourceFile = this.currentFileName.Substring(0, this.currentFileName.Length - 3) + "cec";
            string targetFile = this.currentFileName.Substring(0, this.currentFileName.Length - 3) + "st";

            using (FileStream fileStreamCec = new FileStream(sourceFile, FileMode.Open))
            {
                if (this.variableStream != null)
                {
                    // The shared variable stream is rewound because an earlier run may have read
                    // it to the end.
                    this.variableStream.Position = 0;
                }

                try
                {
                    // If the target .st file cannot be created, generation stops without a
                    // message.
                    this.outputPostProcStream = new FileStream(targetFile, FileMode.Create);
                }
                catch (Exception)
                {
                    return;
                }

                PostProcessorST.PostProcessorST postPro = new PostProcessorST.PostProcessorST();
                postPro.Initialize(fileStreamCec, this.variableStream, this.configStream);
                SendMessage("[POSTPROCESSOR] Postprocessor starting...");
                string variableIODefinition = "";
                // variableIODefinition is filled by the generator and is reported on both success
                // and failure when it is not empty.
                if (postPro.ExecutePostProcessorST(this.outputPostProcStream, this.errorPostProcStream, ref variableIODefinition))
                {
                    if (this.outputPostProcStream != null)
                    {
                        // Variable-Section give-back
                        this.varSectionString = postPro.GetVariableSection();

                        // Var_IO_Def.po* produce
                        try
                        {
                            // CE_IO_DEF.POE is written into the folder of the chart. The header
                            // lines come first, then the generated definitions wrapped in PROGRAM
                            // CE_IO_DEF ... END_PROGRAM.
                            StreamWriter sw = new StreamWriter(new FileStream(Path.Combine(Path.GetDirectoryName(currentFileName), "CE_IO_DEF.POE"), FileMode.Create));
                            sw.Write("$BEGIN_IT_HEADER\r\n");
                            sw.Write("DIRECTGLOBALDEFINITIONS = 1\r\n");
                            sw.Write("$END_IT_HEADER\r\n");
                            sw.Write("PROGRAM CE_IO_DEF\r\n");
                            sw.Write(postPro.GetVariableIODefinition());
                            sw.Write("END_PROGRAM");
                            sw.Close();
                        }
                        catch (Exception)
                        { 
                            SendMessage("Creating CE_IO_DEF.POE not successful. Maybe it is currently opened?");
                        }

                        if (variableIODefinition.Length > 0)
                        {
                            SendMessage(variableIODefinition);
                        }

                        SendMessage("[POSTPROCESSOR] Postprocessor execution successfully...");
                    }
                    else
                    {
                        SendMessage("[POSTPROCESSOR ERROR] Postprocessor output is empty!");
                    }
                }
                else
                {
                    if (variableIODefinition.Length > 0)
                    {
                        SendMessage(variableIODefinition);
                    }

                    SendMessage("[POSTPROCESSOR ERROR] Postprocessor has an execution error!");
                }

                // The output stream is closed on both outcomes once the generator is finished.
                this.outputPostProcStream.Close();
            }
        }

        /// <summary>
        /// Streams to string.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns>The string out of the stream</returns>
        public static string StreamToString(Stream stream)
        {
            // The stream is rewound before it is read, and the reader closes it afterwards, so it
            // cannot be used again.
            stream.Position = 0;
            using (StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Determines whether this instance can start the post-processor for the current Cause-Effect-Chart.
        /// </summary>
        /// <returns>
        /// If the postprocessor can be started <c>true</c>; otherwise <c>false</c>.
        /// </returns>
        public bool CanGenerateCode()
        {
            bool returnValue = false;
            // Same rule as Compile_CanExecute.
            if (this.IsDataChanged() || this.isNew)
            {
                returnValue = false;
            }
            else
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Called when [message occurred].
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CePostProcMessageEventArgs"/> instance containing the event data.</param>
        public void OnMessageOccurred(object sender, CeContracts.CePostProcMessageEventArgs e)
        {
            SendMessage(e.Message);
        }
#endregion - Context Menu Events -

#region - User Control Events -

        /// <summary>
        /// Handles the Drop event of the UserControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.DragEventArgs"/> instance containing the event data.</param>
        private void UserControl_Drop(object sender, DragEventArgs e)
        {
        }

#endregion - User Control Events -
#region - Print -

        /// <summary>
        /// Prints the ce chart.
        /// </summary>
        /// <param name="cename">The cechart name.</param>
        public void PrintCeChart(string cename)
        {
            // Before printing, the selections are cleared and the toolbar, buttons, state ellipse
            // and tab headers are collapsed to zero height, so only the chart content is printed.
            this.TabMain.SelectedItem = infoTab;

            this.causesView.causeGrid.UnselectAllCells();
            this.effectsView.effectGrid.UnselectAllCells();
            this.allIsView.intersectionGrid.UnselectAllCells();

            // save heights
            this.StackPanelInfoQuadrant.Visibility = Visibility.Collapsed;
            // The heights are saved so they can be restored after the dialog; all three buttons
            // share the height of btnAccept and all tabs share the height of causeTab.
            double height = this.StackPanelInfoQuadrant.Height;
            this.StackPanelInfoQuadrant.Height = 0;
            
            this.infoView.btnAccept.Visibility = Visibility.Collapsed;
            this.infoView.btnVerify.Visibility = Visibility.Collapsed;
            this.infoView.btnCancel.Visibility = Visibility.Collapsed;
            this.infoView.ellState.Visibility = Visibility.Collapsed;
            double acceptHeight = this.infoView.btnAccept.Height;
            this.infoView.btnAccept.Height = 0;
            this.infoView.btnVerify.Height = 0;
            this.infoView.btnCancel.Height = 0;
            double ellHeight = this.infoView.ellState.Height;
            this.infoView.ellState.Height = 0;

            this.causeTab.Visibility = Visibility.Collapsed;
            this.infoTab.Visibility = Visibility.Collapsed;
            this.effectTab.Visibility = Visibility.Collapsed;
            this.intersectionTab.Visibility = Visibility.Collapsed;
            this.groupTab.Visibility = Visibility.Collapsed;
            this.mappingTab.Visibility = Visibility.Collapsed;
            this.opcvarTab.Visibility = Visibility.Collapsed;
            this.optionTab.Visibility = Visibility.Collapsed;
            double tabHeight = this.causeTab.Height;
            this.causeTab.Height = 0;
            this.infoTab.Height = 0;
            this.effectTab.Height = 0;
            this.intersectionTab.Height = 0;
            this.groupTab.Height = 0;
            this.mappingTab.Height = 0;
            this.opcvarTab.Height = 0;
            this.optionTab.Height = 0;

            // dialog for printing
            PrintDialog pd = new PrintDialog();
            if (pd.ShowDialog() == true)
            {
                // print mainPanel
                pd.PrintVisual(this.MainGrid, cename);
            }

            // restore heights
            this.StackPanelInfoQuadrant.Height = height;
            this.StackPanelInfoQuadrant.Visibility = Visibility.Visible;
            this.infoView.btnAccept.Visibility = Visibility.Visible;
            this.infoView.btnVerify.Visibility = Visibility.Visible;
            this.infoView.btnCancel.Visibility = Visibility.Visible;
            this.infoView.ellState.Visibility = Visibility.Visible;
            this.infoView.btnAccept.Height = acceptHeight;
            this.infoView.btnVerify.Height = acceptHeight;
            this.infoView.btnCancel.Height = acceptHeight;
            this.infoView.ellState.Height = ellHeight;

            this.causeTab.Visibility = Visibility.Visible;
            this.infoTab.Visibility = Visibility.Visible;
            this.effectTab.Visibility = Visibility.Visible;
            this.intersectionTab.Visibility = Visibility.Visible;
            this.groupTab.Visibility = Visibility.Visible;
            this.mappingTab.Visibility = Visibility.Visible;
            this.opcvarTab.Visibility = Visibility.Visible;
            this.optionTab.Visibility = Visibility.Visible;
            this.causeTab.Height = tabHeight;
            this.infoTab.Height = tabHeight;
            this.effectTab.Height = tabHeight;
            this.intersectionTab.Height = tabHeight;
            this.groupTab.Height = tabHeight;
            this.mappingTab.Height = tabHeight;
            this.opcvarTab.Height = tabHeight;
            this.optionTab.Height = tabHeight;
            this.UpdateLayout();
        }
#endregion - Print -
#endregion - ICeEditorUserContol Members -
    }
}
